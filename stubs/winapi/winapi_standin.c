/*
 * Stand-in for the Windows API (user32.dll, kernel32.dll, advapi32.dll, wtsapi32.dll) that
 * FenteRa.SeldaNor.DortaRen.ProcessUtil calls through P/Invoke. Under Mono the library names are
 * mapped to this file's shared library by the dllmap in FenteRa.SeldaNor.DortaRen.dll.config.
 * It does the work on this machine: CreateProcess starts the command line (a .exe through mono),
 * FindWindow / SendMessage(WM_CLOSE) / SetForegroundWindow act on X windows by their title (Xlib;
 * WaitForInputIdle asks the X-Resource extension which process made a window),
 * named events are shared between processes through small files, and the rest answers as a plain
 * single-user Windows session would.
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <limits.h>
#include <pthread.h>
#include <signal.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/file.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <sys/wait.h>
#include <unistd.h>
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include <X11/extensions/XRes.h>

typedef int BOOL;
typedef uint32_t DWORD;
typedef void *HANDLE;

#define WAIT_OBJECT_0 0u
#define WAIT_TIMEOUT 0x102u
#define WAIT_FAILED 0xFFFFFFFFu
#define INFINITE 0xFFFFFFFFu
#define WM_CLOSE 0x0010u
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_ALREADY_EXISTS 183

typedef struct { HANDLE hProcess; HANDLE hThread; int32_t dwProcessId; int32_t dwThreadId; } PROCESS_INFORMATION;

enum { H_FREE, H_PROCESS, H_THREAD, H_EVENT, H_TOKEN };
typedef struct { int type; pid_t pid; int exited; char path[300]; int manual, state; } entry_t;

#define MAXH 512
static entry_t table[MAXH];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static HANDLE new_handle(int type)
{
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAXH; i++)
        if (table[i].type == H_FREE)
        {
            memset(&table[i], 0, sizeof(entry_t));
            table[i].type = type;
            pthread_mutex_unlock(&lock);
            return (HANDLE)(intptr_t)(0x1000 + i * 4);
        }
    pthread_mutex_unlock(&lock);
    return NULL;
}

static entry_t *get(HANDLE h)
{
    intptr_t i = ((intptr_t)h - 0x1000) / 4;
    if ((intptr_t)h < 0x1000 || ((intptr_t)h & 3) || i >= MAXH || table[i].type == H_FREE)
        return NULL;
    return &table[i];
}

static long now_ms(void)
{
    struct timeval tv;
    gettimeofday(&tv, NULL);
    return tv.tv_sec * 1000L + tv.tv_usec / 1000;
}

/* ---------- processes ---------- */

static int proc_alive(entry_t *e)
{
    int st;
    if (e->exited)
        return 0;
    pid_t r = waitpid(e->pid, &st, WNOHANG);
    if (r == e->pid)
        e->exited = 1;
    else if (r < 0 && kill(e->pid, 0) != 0)
        e->exited = 1;
    return !e->exited;
}

/* Splits a command line by the Windows rules (quotes, backslashes before quotes). */
static char **split_cmdline(const char *s, int *argc)
{
    char **argv = calloc(strlen(s) / 2 + 2, sizeof(char *));
    char *buf = malloc(strlen(s) + 1);
    int n = 0;
    while (*s)
    {
        while (*s == ' ' || *s == '\t')
            s++;
        if (!*s)
            break;
        char *o = buf;
        int quoted = 0;
        while (*s && (quoted || (*s != ' ' && *s != '\t')))
        {
            int bs = 0;
            while (*s == '\\') { bs++; s++; }
            if (*s == '"')
            {
                for (int k = 0; k < bs / 2; k++) *o++ = '\\';
                if (bs % 2) *o++ = '"';
                else quoted = !quoted;
                s++;
            }
            else
            {
                for (int k = 0; k < bs; k++) *o++ = '\\';
                if (*s && (quoted || (*s != ' ' && *s != '\t'))) *o++ = *s++;
            }
        }
        *o = 0;
        argv[n++] = strdup(buf);
    }
    free(buf);
    argv[n] = NULL;
    *argc = n;
    return argv;
}

static int ends_with_exe(const char *p)
{
    size_t l = strlen(p);
    return l > 4 && strcasecmp(p + l - 4, ".exe") == 0;
}

BOOL CreateProcess(const char *app, const char *cmdline, void *procAttr, void *threadAttr, BOOL inherit,
                   DWORD flags, void *env, const char *dir, void *startupInfo, PROCESS_INFORMATION *pi)
{
    int argc = 0;
    char **argv = split_cmdline(cmdline ? cmdline : (app ? app : ""), &argc);
    const char *prog = app ? app : (argc ? argv[0] : NULL);
    if (!prog || !*prog || ((strchr(prog, '/') || ends_with_exe(prog)) && access(prog, F_OK) != 0))
    {
        errno = ERROR_FILE_NOT_FOUND;
        return 0;
    }

    /* a .exe is a managed program here: run it with the mono that runs this process */
    char mono[PATH_MAX] = "mono";
    char **args = calloc(argc + 3, sizeof(char *));
    int a = 0;
    if (ends_with_exe(prog))
    {
        ssize_t l = readlink("/proc/self/exe", mono, sizeof(mono) - 1);
        if (l > 0) mono[l] = 0;
        if (l <= 0 || !strstr(strrchr(mono, '/'), "mono"))
            strcpy(mono, "mono");
        args[a++] = mono;
    }
    args[a++] = (char *)prog;
    for (int i = 1; i < argc; i++)
        args[a++] = argv[i];
    args[a] = NULL;

    int fds[2];
    if (pipe2(fds, O_CLOEXEC) != 0)
        return 0;
    pid_t pid = fork();
    if (pid == 0)
    {
        setsid();
        if (!inherit)
        {
            /* a new GUI process gets none of this process's handles (the print job on stdin) */
            int nul = open("/dev/null", O_RDWR);
            dup2(nul, 0);
            dup2(nul, 1);
            dup2(nul, 2);
            for (int fd = 3; fd < 1024; fd++)
                if (fd != fds[1]) close(fd);
        }
        if (dir && *dir && chdir(dir) != 0) { int e = errno; write(fds[1], &e, sizeof e); _exit(127); }
        execvp(args[0], args);
        int e = errno;
        write(fds[1], &e, sizeof e);
        _exit(127);
    }
    close(fds[1]);
    int err = 0;
    ssize_t r = pid > 0 ? read(fds[0], &err, sizeof err) : -1;
    close(fds[0]);
    free(args);
    for (int i = 0; i < argc; i++) free(argv[i]);
    free(argv);
    if (pid < 0 || r > 0)
    {
        if (pid > 0) waitpid(pid, NULL, 0);
        errno = (r > 0 && err == ENOENT) ? ERROR_FILE_NOT_FOUND : (r > 0 ? err : errno);
        return 0;
    }
    HANDLE hp = new_handle(H_PROCESS), ht = new_handle(H_THREAD);
    get(hp)->pid = pid;
    get(ht)->pid = pid;
    if (pi)
    {
        pi->hProcess = hp;
        pi->hThread = ht;
        pi->dwProcessId = pid;
        pi->dwThreadId = pid;
    }
    return 1;
}

/* ---------- X windows ---------- */

static Display *dpy;
static int ignore_x_error(Display *d, XErrorEvent *e) { return 0; }

static Display *x_begin(int (**old)(Display *, XErrorEvent *))
{
    pthread_mutex_lock(&lock);
    if (!dpy)
        dpy = XOpenDisplay(NULL);
    if (!dpy)
    {
        pthread_mutex_unlock(&lock);
        return NULL;
    }
    *old = XSetErrorHandler(ignore_x_error);
    return dpy;
}

static void x_end(int (*old)(Display *, XErrorEvent *))
{
    XSync(dpy, False);
    XSetErrorHandler(old);
    pthread_mutex_unlock(&lock);
}

static int has_title(Window w, const char *title)
{
    Atom type;
    int format, match = 0;
    unsigned long n, after;
    unsigned char *data = NULL;
    if (XGetWindowProperty(dpy, w, XInternAtom(dpy, "_NET_WM_NAME", False), 0, 1024, False,
                           XInternAtom(dpy, "UTF8_STRING", False), &type, &format, &n, &after, &data) == Success && data && n > 0)
    {
        match = strcmp((char *)data, title) == 0;
        XFree(data);
        return match;
    }
    if (data)
        XFree(data);
    char *name = NULL;
    if (XFetchName(dpy, w, &name) && name)
    {
        match = strcmp(name, title) == 0;
        XFree(name);
    }
    return match;
}

static int has_class(Window w, const char *cls)
{
    XClassHint hint = { 0 };
    int match = 0;
    if (XGetClassHint(dpy, w, &hint))
    {
        match = (hint.res_class && strcmp(hint.res_class, cls) == 0) || (hint.res_name && strcmp(hint.res_name, cls) == 0);
        XFree(hint.res_name);
        XFree(hint.res_class);
    }
    return match;
}

/* The process that made a window, from the X server (X-Resource extension). */
static long window_pid(Window w)
{
    XResClientIdSpec spec = { w, XRES_CLIENT_ID_PID_MASK };
    XResClientIdValue *ids = NULL;
    long num = 0, pid = 0;
    if (XResQueryClientIds(dpy, 1, &spec, &num, &ids) == Success)
    {
        for (long i = 0; i < num && pid <= 0; i++)
            pid = XResGetClientPid(&ids[i]);
        XResClientIdsDestroy(num, ids);
    }
    return pid;
}

/* Depth-first search of the window tree; a shown window wins over a hidden one. */
static Window search(Window w, const char *cls, const char *title, long pid, int viewableOnly)
{
    if (((title || cls) && (!title || has_title(w, title)) && (!cls || has_class(w, cls))) ||
        (pid && window_pid(w) == pid))
    {
        XWindowAttributes wa;
        if (!viewableOnly || (XGetWindowAttributes(dpy, w, &wa) && wa.map_state == IsViewable))
            return w;
    }
    Window root, parent, *kids = NULL, found = 0;
    unsigned int n = 0;
    if (!XQueryTree(dpy, w, &root, &parent, &kids, &n))
        return 0;
    for (unsigned int i = n; i-- > 0 && !found;)
        found = search(kids[i], cls, title, pid, viewableOnly);
    if (kids)
        XFree(kids);
    return found;
}

HANDLE FindWindow(const char *cls, const char *title)
{
    int (*old)(Display *, XErrorEvent *);
    if ((!cls && !title) || !x_begin(&old))
        return NULL;
    Window root = DefaultRootWindow(dpy);
    Window w = search(root, cls, title, 0, 1);
    if (!w)
        w = search(root, cls, title, 0, 0);
    x_end(old);
    return (HANDLE)(uintptr_t)w;
}

HANDLE SendMessage(HANDLE hwnd, DWORD msg, void *wParam, void *lParam)
{
    int (*old)(Display *, XErrorEvent *);
    if (msg != WM_CLOSE || !hwnd || !x_begin(&old))
        return NULL;
    /* WM_CLOSE: ask the window to close the way a window manager does */
    XEvent ev = { 0 };
    ev.xclient.type = ClientMessage;
    ev.xclient.window = (Window)(uintptr_t)hwnd;
    ev.xclient.message_type = XInternAtom(dpy, "WM_PROTOCOLS", False);
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = XInternAtom(dpy, "WM_DELETE_WINDOW", False);
    ev.xclient.data.l[1] = CurrentTime;
    XSendEvent(dpy, ev.xclient.window, False, NoEventMask, &ev);
    x_end(old);
    return NULL;
}

/* Same call with a string lParam (EM_SETCUEBANNER and the like): no X counterpart, answers 0. */
HANDLE SendMessageW(HANDLE hwnd, DWORD msg, void *wParam, void *lParam)
{
    return SendMessage(hwnd, msg, wParam, lParam);
}

BOOL SetForegroundWindow(HANDLE hwnd)
{
    int (*old)(Display *, XErrorEvent *);
    if (!hwnd || !x_begin(&old))
        return 0;
    Window w = (Window)(uintptr_t)hwnd;
    XWindowAttributes wa;
    int ok = XGetWindowAttributes(dpy, w, &wa);
    if (ok)
    {
        XRaiseWindow(dpy, w);
        /* with a window manager running: ask it to activate the window */
        XEvent ev = { 0 };
        ev.xclient.type = ClientMessage;
        ev.xclient.window = w;
        ev.xclient.message_type = XInternAtom(dpy, "_NET_ACTIVE_WINDOW", False);
        ev.xclient.format = 32;
        ev.xclient.data.l[0] = 2;
        ev.xclient.data.l[1] = CurrentTime;
        XSendEvent(dpy, DefaultRootWindow(dpy), False, SubstructureRedirectMask | SubstructureNotifyMask, &ev);
        if (wa.map_state == IsViewable)
            XSetInputFocus(dpy, w, RevertToParent, CurrentTime);
    }
    x_end(old);
    return ok ? 1 : 0;
}

HANDLE GetConsoleWindow(void)
{
    return NULL;
}

/* Returns once the process shows a window (its message loop runs), or on timeout. */
DWORD WaitForInputIdle(HANDLE h, DWORD ms)
{
    entry_t *e = get(h);
    if (!e || e->type != H_PROCESS)
        return WAIT_FAILED;
    long end = now_ms() + ms;
    for (;;)
    {
        if (!proc_alive(e))
            return WAIT_FAILED;
        int (*old)(Display *, XErrorEvent *);
        if (!x_begin(&old))
            return WAIT_OBJECT_0;
        Window w = search(DefaultRootWindow(dpy), NULL, NULL, e->pid, 1);
        x_end(old);
        if (w)
            return WAIT_OBJECT_0;
        if (ms != INFINITE && now_ms() >= end)
            return WAIT_TIMEOUT;
        usleep(50000);
    }
}

/* ---------- named events: a file "<state> <manual> <pid>..." per name ---------- */

static int ev_lock(entry_t *e, int *state, int *manual, pid_t *pids, int *npids)
{
    int fd = open(e->path, O_RDWR | O_CREAT | O_CLOEXEC, 0666);
    if (fd < 0)
        return -1;
    flock(fd, LOCK_EX);
    char buf[4096] = { 0 };
    ssize_t r = pread(fd, buf, sizeof buf - 1, 0);
    *npids = 0;
    if (r > 0)
    {
        char *p = buf, *q;
        *state = (int)strtol(p, &p, 10);
        *manual = (int)strtol(p, &p, 10);
        for (long v; *npids < 500 && (v = strtol(p, &q, 10), q != p); p = q)
            if (kill((pid_t)v, 0) == 0 || errno == EPERM)
                pids[(*npids)++] = (pid_t)v;
    }
    return fd;
}

static void ev_unlock(entry_t *e, int fd, int state, int manual, pid_t *pids, int npids)
{
    if (npids == 0)
        unlink(e->path);
    else
    {
        char buf[4096];
        int l = snprintf(buf, sizeof buf, "%d %d", state, manual);
        for (int i = 0; i < npids && l < (int)sizeof buf - 16; i++)
            l += snprintf(buf + l, sizeof buf - l, " %d", (int)pids[i]);
        l += snprintf(buf + l, sizeof buf - l, "\n");
        ftruncate(fd, 0);
        pwrite(fd, buf, l, 0);
    }
    close(fd);
}

static HANDLE open_event(const char *name, int create, int manual, int initial)
{
    const char *dir = access("/dev/shm", W_OK) == 0 ? "/dev/shm" : "/tmp";
    HANDLE h = new_handle(H_EVENT);
    entry_t *e = get(h);
    if (!e)
        return NULL;
    e->manual = manual;
    e->state = initial;
    if (!name)
        return h;
    int l = snprintf(e->path, sizeof e->path, "%s/winapi-event-%s", dir, name);
    for (char *p = e->path + strlen(dir) + 1; p < e->path + l; p++)
        if (*p == '/' || *p == '\\') *p = '_';
    int state = initial, man = manual, n;
    pid_t pids[512];
    int fd = ev_lock(e, &state, &man, pids, &n);
    if (fd < 0 || (n == 0 && !create))
    {
        if (fd >= 0) ev_unlock(e, fd, 0, 0, pids, 0);
        e->type = H_FREE;
        errno = ERROR_FILE_NOT_FOUND;
        return NULL;
    }
    if (n == 0)
    {
        state = initial;
        man = manual;
        errno = 0;
    }
    else
        errno = ERROR_ALREADY_EXISTS;
    int err = errno;
    pids[n++] = getpid();
    e->manual = man;
    ev_unlock(e, fd, state, man, pids, n);
    errno = err;
    return h;
}

HANDLE CreateEvent(void *attr, BOOL manualReset, BOOL initialState, const char *name)
{
    return open_event(name, 1, manualReset, initialState);
}

HANDLE OpenEvent(DWORD access, BOOL inherit, const char *name)
{
    return open_event(name, 0, 0, 0);
}

static BOOL set_state(HANDLE h, int value)
{
    entry_t *e = get(h);
    if (!e || e->type != H_EVENT)
    {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    if (!e->path[0])
    {
        e->state = value;
        return 1;
    }
    int state, manual, n;
    pid_t pids[512];
    int fd = ev_lock(e, &state, &manual, pids, &n);
    if (fd < 0)
        return 0;
    if (n == 0) pids[n++] = getpid();
    ev_unlock(e, fd, value, manual, pids, n);
    return 1;
}

BOOL SetEvent(HANDLE h) { return set_state(h, 1); }
BOOL ResetEvent(HANDLE h) { return set_state(h, 0); }

DWORD WaitForSingleObject(HANDLE h, DWORD ms)
{
    entry_t *e = get(h);
    if (!e)
    {
        errno = ERROR_INVALID_HANDLE;
        return WAIT_FAILED;
    }
    long end = now_ms() + ms;
    for (;;)
    {
        if (e->type == H_PROCESS || e->type == H_THREAD)
        {
            if (!proc_alive(e))
                return WAIT_OBJECT_0;
        }
        else if (e->type == H_EVENT && !e->path[0])
        {
            if (e->state)
            {
                if (!e->manual) e->state = 0;
                return WAIT_OBJECT_0;
            }
        }
        else if (e->type == H_EVENT)
        {
            int state = 0, manual = 0, n;
            pid_t pids[512];
            int fd = ev_lock(e, &state, &manual, pids, &n);
            if (fd < 0)
                return WAIT_FAILED;
            if (n == 0) pids[n++] = getpid();
            ev_unlock(e, fd, state && manual, manual, pids, n);
            if (state)
                return WAIT_OBJECT_0;
        }
        else
            return WAIT_FAILED;
        if (ms != INFINITE && now_ms() >= end)
            return WAIT_TIMEOUT;
        usleep(10000);
    }
}

BOOL CloseHandle(HANDLE h)
{
    entry_t *e = get(h);
    if (!e)
    {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    if (e->type == H_EVENT && e->path[0])
    {
        /* drop this process from the event's holders; the last one removes the file */
        int state, manual, n, k = -1;
        pid_t pids[512];
        int fd = ev_lock(e, &state, &manual, pids, &n);
        for (int i = 0; i < n; i++)
            if (pids[i] == getpid()) k = i;
        if (k >= 0) pids[k] = pids[--n];
        if (fd >= 0) ev_unlock(e, fd, state, manual, pids, n);
    }
    pthread_mutex_lock(&lock);
    e->type = H_FREE;
    pthread_mutex_unlock(&lock);
    return 1;
}

/* ---------- session and security ---------- */

DWORD WTSGetActiveConsoleSessionId(void)
{
    return 1;
}

BOOL OpenProcessToken(HANDLE process, DWORD access, HANDLE *token)
{
    HANDLE h = new_handle(H_TOKEN);
    if (token)
        *token = h;
    return h != NULL;
}
