// Stand-in for the evidence hub server: the SOAP 1.1 web service EvidenceTransmitWS_005 (the 8 operations
// of the contract in DortaRen's SeldaNorWebService_v005, as the WCF BasicHttpBinding client sends them) and the
// WebDAV server its settings point at. Answers are computed from each request and the data file
// (hubdata.xml); transmits are recorded under <store>/transmits, evidence status changes in
// <store>/marks.log, WebDAV MKCOL/PUT go to <store>/webdav. Listens on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace EvidenceHubStandIn
{
    public static class EvidenceHub
    {
        public const int DefaultPort = 8731;
        public const string ServicePath = "/EvidenceTransmitWS_005";
        private const string WebDavPath = "/webdav/";
        private static readonly XNamespace Ns = "http://www.evidence-hub.example/webservices";
        private static readonly XNamespace SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly object sync = new object();
        private static HttpListener listener;
        private static XElement data;
        private static long sequence;

        public static int Port { get; private set; }

        public static string StoreFolder { get; private set; }

        /// <summary>
        /// Starts the server unless it already runs (then the call does nothing, so several test
        /// classes can share it). dataFile defaults to hubdata.xml beside this assembly (not its shadow copy), storeFolder
        /// to a fresh evidencehub/<process id> folder in the temp folder; a store folder used before
        /// keeps its status marks.
        /// </summary>
        public static void Start(int port = DefaultPort, string dataFile = null, string storeFolder = null)
        {
            lock (sync)
            {
                if (listener != null)
                {
                    return;
                }
                dataFile = dataFile ?? Path.Combine(Path.GetDirectoryName(new Uri(typeof(EvidenceHub).Assembly.CodeBase).LocalPath), "hubdata.xml");
                StoreFolder = Path.GetFullPath(storeFolder ?? Path.Combine(Path.GetTempPath(), "evidencehub", Process.GetCurrentProcess().Id.ToString()));
                Directory.CreateDirectory(Path.Combine(StoreFolder, "webdav"));
                Directory.CreateDirectory(Path.Combine(StoreFolder, "transmits"));
                data = XElement.Load(dataFile);
                ApplyMarks();
                Port = port;
                var started = new HttpListener();
                started.Prefixes.Add("http://127.0.0.1:" + port + "/");
                started.Start();
                listener = started;
                var thread = new Thread(Serve) { IsBackground = true, Name = "EvidenceHub" };
                thread.Start(listener);
            }
        }

        public static void Stop()
        {
            lock (sync)
            {
                if (listener != null)
                {
                    listener.Close();
                    listener = null;
                }
            }
        }

        /// <summary>
        /// The recorded requests of one transmit operation (e.g. "olfTransmitEvidence"), oldest first.
        /// </summary>
        public static List<XElement> Recorded(string operation)
        {
            return Directory.GetFiles(Path.Combine(StoreFolder, "transmits"), "*_" + operation + "_*.xml")
                .OrderBy(f => f).Select(f => XElement.Load(f)).ToList();
        }

        /// <summary>
        /// Current status of a declared evidence item ("No", "InProgress", "Yes"), or null.
        /// </summary>
        public static string EvidenceStatus(string docket, string itemId)
        {
            lock (sync)
            {
                var item = DeclaredItems(docket).FirstOrDefault(i => (string)i.Attribute("id") == itemId);
                return item == null ? null : (string)item.Attribute("status");
            }
        }

        private static void Serve(object state)
        {
            var l = (HttpListener)state;
            while (l.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = l.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(o => Handle(ctx));
            }
        }

        private static void Handle(HttpListenerContext ctx)
        {
            try
            {
                string path = ctx.Request.Url.AbsolutePath;
                if (path.StartsWith(WebDavPath, StringComparison.Ordinal))
                {
                    WebDav(ctx, Uri.UnescapeDataString(path.Substring(WebDavPath.Length)));
                }
                else if (path == ServicePath && ctx.Request.HttpMethod == "POST")
                {
                    Soap(ctx);
                }
                else
                {
                    Reply(ctx, 404, "text/plain", "Not found");
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                try
                {
                    Reply(ctx, 500, "text/plain", ex.Message);
                }
                catch (Exception)
                {
                }
            }
        }

        private static void Reply(HttpListenerContext ctx, int status, string contentType, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body ?? string.Empty);
            ctx.Response.StatusCode = status;
            // one request a connection: Mono's listener now and then answers 400 to a request on a reused connection
            ctx.Response.KeepAlive = false;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        // WebDAV: MKCOL makes a collection (405 if it exists, 409 without parent), PUT stores a file
        // (409 without parent collection).
        private static void WebDav(HttpListenerContext ctx, string relPath)
        {
            string root = Path.Combine(StoreFolder, "webdav");
            string full = Path.Combine(root, relPath.Replace('/', Path.DirectorySeparatorChar)).TrimEnd(Path.DirectorySeparatorChar);
            string parent = Path.GetDirectoryName(full);
            switch (ctx.Request.HttpMethod)
            {
                case "MKCOL":
                    if (Directory.Exists(full) || File.Exists(full))
                    {
                        Reply(ctx, 405, "text/plain", "Collection exists");
                    }
                    else if (!Directory.Exists(parent))
                    {
                        Reply(ctx, 409, "text/plain", "Parent collection missing");
                    }
                    else
                    {
                        Directory.CreateDirectory(full);
                        Reply(ctx, 201, "text/plain", "Created");
                    }
                    break;
                case "PUT":
                    if (!Directory.Exists(parent))
                    {
                        Reply(ctx, 409, "text/plain", "Parent collection missing");
                        break;
                    }
                    bool existed = File.Exists(full);
                    using (var fs = File.Create(full))
                    {
                        ctx.Request.InputStream.CopyTo(fs);
                    }
                    Reply(ctx, existed ? 204 : 201, "text/plain", existed ? string.Empty : "Created");
                    break;
                // Every other method, including GET, PROPFIND, DELETE, COPY and MOVE, gets 405
                // here, whereas a WebDAV server as the WebDAV standard defines it also serves
                // these.
                default:
                    Reply(ctx, 405, "text/plain", "Method not allowed");
                    break;
            }
        }

        private static void Soap(HttpListenerContext ctx)
        {
            XDocument doc;
            using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
            {
                doc = XDocument.Load(reader);
            }
            XElement body = doc.Root.Elements().FirstOrDefault(e => e.Name.LocalName == "Body");
            XElement request = body == null ? null : body.Elements().FirstOrDefault();
            if (request == null)
            {
                Fault(ctx, "soap:Client", "No operation in the SOAP body");
                return;
            }
            string op = request.Name.LocalName;
            XElement user;
            lock (sync)
            {
                user = Authenticate(Child(request, "authentication"));
            }
            if (op == "arbUpdateEvidencePendingStatus" && user == null)
            {
                // The only operation without an error code in its result: its declared fault.
                Fault(ctx, "soap:Server", "Invalid login credentials");
                return;
            }

            XElement result;
            lock (sync)
            {
                result = user == null ? Result("SECURITYERROR", "Invalid login credentials") : Dispatch(op, request, user);
            }
            if (result == null)
            {
                Fault(ctx, "soap:Client", "Unknown operation " + op);
                return;
            }
            if (result.Name.LocalName == "fault")
            {
                Fault(ctx, "soap:Server", result.Value);
                return;
            }
            var response = new XElement(SoapNs + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", SoapNs.NamespaceName),
                new XElement(SoapNs + "Body", new XElement(Ns + (op + "Response"), result)));
            Reply(ctx, 200, "text/xml; charset=utf-8", response.ToString(SaveOptions.DisableFormatting));
        }

        // No detail element: Mono's WCF client reads a fault detail only as a data contract, so the
        // declared XmlSerializer fault type would fail there; without it the client throws FaultException.
        private static void Fault(HttpListenerContext ctx, string code, string message)
        {
            var fault = new XElement(SoapNs + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", SoapNs.NamespaceName),
                new XElement(SoapNs + "Body", new XElement(SoapNs + "Fault",
                    new XElement("faultcode", code), new XElement("faultstring", message))));
            Reply(ctx, 500, "text/xml; charset=utf-8", fault.ToString(SaveOptions.DisableFormatting));
        }

        private static XElement Dispatch(string op, XElement request, XElement user)
        {
            switch (op)
            {
                case "settingsLookup":
                    return SettingsLookup();
                case "subroCaseLookup":
                    return SubroCaseLookup(request, user);
                case "arbCaseLookup":
                    return ArbCaseLookup(Text(request, "caseReference"), user);
                case "arbEvidenceLookup":
                    return ArbEvidenceLookup(Text(request, "docketNumber"), Text(request, "partyNumber"), user);
                case "arbUpdateEvidencePendingStatus":
                    return UpdatePending(request, user);
                case "subroTransmitEvidence":
                    return SubroTransmit(request, user);
                case "olfTransmitEvidence":
                    return OlfTransmit(request, user);
                case "trsTransmitEvidence":
                    return TrsTransmit(request, user);
                default:
                    return null;
            }
        }

        private static XElement Authenticate(XElement auth)
        {
            return data.Element("users").Elements("user").FirstOrDefault(u =>
                (string)u.Attribute("login") == Text(auth, "loginId")
                && (string)u.Attribute("password") == Text(auth, "password")
                && string.Equals((string)u.Attribute("cocode"), Text(auth, "cocode"), StringComparison.OrdinalIgnoreCase));
        }

        private static XElement SettingsLookup()
        {
            XElement s = data.Element("settings");
            var result = Result("SUCCESS", null);
            foreach (var d in s.Elements("documentType"))
            {
                result.Add(new XElement(Ns + "documentTypes",
                    E("documentType", d.Attribute("code")), E("documentDescription", d.Attribute("description")),
                    E("domain", d.Attribute("domain")), E("subDomain", d.Attribute("subDomain")),
                    E("frequencyOfUse", (string)d.Attribute("frequencyOfUse") ?? "0"), E("program", d.Attribute("program"))));
            }
            foreach (var f in s.Elements("fileType"))
            {
                result.Add(new XElement(Ns + "fileTypes", E("extension", f.Attribute("extension")), E("mimeType", f.Attribute("mimeType"))));
            }
            foreach (var m in s.Elements("maxSizeType"))
            {
                result.Add(new XElement(Ns + "maxSizeTypes", E("type", m.Attribute("type")), E("size", m.Attribute("size")),
                    E("allowed", m.Attribute("allowed")), m.Elements("mimeType").Select(t => E("mimeTypes", t.Value))));
            }
            result.Add(E("maxDocumentSize", s.Attribute("maxDocumentSize")),
                E("webDavUrl", ((string)s.Attribute("webDavUrl")).Replace("{port}", Port.ToString())),
                E("trsCreateCaseUrl", ((string)s.Attribute("trsCreateCaseUrl")).Replace("{port}", Port.ToString())),
                E("dynatraceAppId", s.Attribute("dynatraceAppId")), E("dynatraceBeaconUrl", s.Attribute("dynatraceBeaconUrl")));
            if (!string.IsNullOrEmpty((string)s.Attribute("dynatraceBeaconTimeout")))
            {
                result.Add(E("dynatraceBeaconTimeout", s.Attribute("dynatraceBeaconTimeout")));
            }
            return result;
        }

        // Demands where the caller's company holds the searched claim, as demander or responder.
        private static XElement SubroCaseLookup(XElement request, XElement user)
        {
            string claim = Strip(Text(Child(request, "applicationMetadata"), "claimNumber"));
            string cocode = (string)user.Attribute("cocode");
            var result = Result("SUCCESS", null);
            foreach (var d in data.Element("subroCases").Elements("demand").Where(d =>
                (Same(d, "demanderCocode", cocode) && Strip((string)d.Attribute("demanderClaim")) == claim)
                || (Same(d, "responderCocode", cocode) && Strip((string)d.Attribute("responderClaim")) == claim)))
            {
                var view = new XElement(Ns + "demandSummaryList", E("demandId", d.Attribute("id")));
                foreach (string side in new[] { "demander", "responder" })
                {
                    view.Add(E(side + "ClaimNumber", d.Attribute(side + "Claim")), E(side + "Company", d.Attribute(side + "Company")),
                        E(side + "InsuredName", d.Attribute(side + "Insured")), E(side + "Rep", d.Attribute(side + "Rep")));
                }
                result.Add(view);
            }
            return result;
        }

        // A TRS case id, else an OLF docket, else a claim number of the caller's company.
        private static XElement ArbCaseLookup(string caseRef, XElement user)
        {
            string cocode = (string)user.Attribute("cocode");
            string reference = Strip(caseRef);
            var trsCases = data.Element("trsCases").Elements("case").ToList();
            var olfCases = data.Element("olfCases").Elements("case").ToList();
            string refType;
            var olfFound = new List<XElement>();
            var trsFound = new List<XElement>();
            if (trsCases.Any(c => Strip((string)c.Attribute("afCaseId")) == reference))
            {
                refType = "AFCASEID";
                foreach (var c in trsCases.Where(c => Strip((string)c.Attribute("afCaseId")) == reference))
                {
                    trsFound.AddRange(c.Elements("party").Where(p => Same(p, "cocode", cocode)).Select(p => TrsSummary(c, p)));
                }
            }
            else if (olfCases.Any(c => Strip((string)c.Attribute("docket")) == reference))
            {
                refType = "DOCKETNUMBER";
                olfFound.AddRange(olfCases.Where(c => Strip((string)c.Attribute("docket")) == reference
                    && OlfParties(c).Any(p => Same(p, "cocode", cocode))).Select(OlfSummary));
            }
            else
            {
                refType = "CLAIMNUMBER";
                olfFound.AddRange(olfCases.Where(c => OlfParties(c).Any(p => Same(p, "cocode", cocode)
                    && Strip((string)p.Attribute("claim")) == reference)).Select(OlfSummary));
                foreach (var c in trsCases)
                {
                    trsFound.AddRange(c.Elements("party").Where(p => Same(p, "cocode", cocode)
                        && p.Elements("claim").Any(n => Strip(n.Value) == reference)).Select(p => TrsSummary(c, p)));
                }
            }
            var result = Result("SUCCESS", null);
            result.Add(E("caseRefType", refType), E("memberType", (string)user.Attribute("memberType") ?? "LEGACY"), olfFound, trsFound);
            return result;
        }

        private static IEnumerable<XElement> OlfParties(XElement olfCase)
        {
            return olfCase.Elements("applicant").Concat(olfCase.Elements("respondent"));
        }

        private static XElement OlfSummary(XElement c)
        {
            XElement a = c.Element("applicant");
            var summary = new XElement(Ns + "olfArbCaseSummary",
                E("applicantClaimNumber", a.Attribute("claim")), E("applicantCoCode", a.Attribute("cocode")),
                E("applicantCompany", a.Attribute("company")), E("applicantInsuredName", a.Attribute("insured")),
                E("applicantPartyNumber", a.Attribute("party")), E("caseDocketNumber", c.Attribute("docket")));
            if (c.Attribute("lastSubmitDate") != null)
            {
                DateTime due = DateTime.Parse((string)c.Attribute("lastSubmitDate"));
                summary.Add(E("lastSubmitDate", due.ToString("yyyy-MM-dd'T'HH:mm:ss")), E("lastSubmitDateExpired", due < DateTime.Today ? "true" : "false"));
            }
            summary.Add(Date("lossDate", c.Attribute("lossDate")), E("lossStateCode", c.Attribute("lossState")), E("program", c.Attribute("program")));
            foreach (var r in c.Elements("respondent"))
            {
                summary.Add(new XElement(Ns + "respondents", E("respondentCoCode", r.Attribute("cocode")),
                    E("respondentPartyNumber", r.Attribute("party")), E("respondentClaimNumber", r.Attribute("claim")),
                    E("respondentCompany", r.Attribute("company")), E("respondentInsuredName", r.Attribute("insured"))));
            }
            return summary;
        }

        // One TRS case seen from the searcher's party: the others are adverse, its own predefined evidence.
        private static XElement TrsSummary(XElement c, XElement party)
        {
            var summary = new XElement(Ns + "trsArbPartySummary");
            foreach (var p in c.Elements("party").Where(p => p != party))
            {
                summary.Add(new XElement(Ns + "adverseParties", E("claimNumber", (string)p.Element("claim")),
                    E("companyId", p.Attribute("companyId")), E("companyName", p.Attribute("company")), E("insuredName", p.Attribute("insured"))));
            }
            summary.Add(E("afCaseId", c.Attribute("afCaseId")), Date("lossDate", c.Attribute("lossDate")), E("lossStateCode", c.Attribute("lossState")));
            foreach (var e in party.Elements("predefinedEvidence"))
            {
                summary.Add(new XElement(Ns + "predefinedEvidence", E("predefinedEvidenceId", e.Attribute("id")),
                    e.Elements("documentType").Select(t => E("documentTypes", t.Value)), E("userDescription", e.Attribute("description"))));
            }
            summary.Add(E("searcherCasePartyId", party.Attribute("casePartyId")), party.Elements("claim").Select(n => E("searcherClaimNumber", n.Value)),
                E("searcherCompanyId", party.Attribute("companyId")), E("searcherCompanyName", party.Attribute("company")),
                E("searcherInsuredName", party.Attribute("insured")), E("searcherPartyId", party.Attribute("partyId")));
            return summary;
        }

        private static XElement ArbEvidenceLookup(string docket, string partyNumber, XElement user)
        {
            string problem = CheckOlfParty(docket, partyNumber, user);
            if (problem != null)
            {
                return Result("DATAERROR", problem);
            }
            var result = Result("SUCCESS", null);
            foreach (var i in DeclaredItems(docket).Where(i => (string)i.Attribute("party") == partyNumber))
            {
                result.Add(new XElement(Ns + "evidenceItems", E("evidenceItemId", i.Attribute("id")), E("documentType", i.Attribute("documentType")),
                    E("evidenceDescription", i.Attribute("description")), E("status", i.Attribute("status"))));
            }
            return result;
        }

        // Null when the docket is an OLF case where the caller's company is the given party.
        private static string CheckOlfParty(string docket, string partyNumber, XElement user)
        {
            XElement c = data.Element("olfCases").Elements("case").FirstOrDefault(o => Strip((string)o.Attribute("docket")) == Strip(docket));
            if (c == null)
            {
                return "Docket " + docket + " not found";
            }
            if (!OlfParties(c).Any(p => (string)p.Attribute("party") == partyNumber && Same(p, "cocode", (string)user.Attribute("cocode"))))
            {
                return "Party " + partyNumber + " of docket " + docket + " is not company " + (string)user.Attribute("cocode");
            }
            return null;
        }

        private static IEnumerable<XElement> DeclaredItems(string docket)
        {
            return data.Element("declaredEvidence").Elements("item").Where(i => Strip((string)i.Attribute("docket")) == Strip(docket));
        }

        // Marks the named declared items of the docket as in progress; answers how many were marked.
        private static XElement UpdatePending(XElement request, XElement user)
        {
            string docket = Text(request, "docketNumber");
            if (!data.Element("olfCases").Elements("case").Any(o => Strip((string)o.Attribute("docket")) == Strip(docket)))
            {
                return new XElement("fault", "Docket " + docket + " not found");
            }
            int marked = 0;
            foreach (var id in Children(request, "evidenceItems").Select(e => Text(e, "evidenceItemId")))
            {
                var item = DeclaredItems(docket).FirstOrDefault(i => (string)i.Attribute("id") == id);
                if (item != null && (string)item.Attribute("status") != "Yes")
                {
                    Mark(item, "InProgress");
                    marked++;
                }
            }
            return new XElement(Ns + "return", marked);
        }

        private static XElement SubroTransmit(XElement request, XElement user)
        {
            string cocode = (string)user.Attribute("cocode");
            foreach (var a in Children(request, "caseAssociations").Where(a => Text(a, "associateEvidence") == "true"))
            {
                string id = Text(a, "caseUniqueId");
                if (!data.Element("subroCases").Elements("demand").Any(d => (string)d.Attribute("id") == id
                    && (Same(d, "demanderCocode", cocode) || Same(d, "responderCocode", cocode))))
                {
                    return Result("DATAERROR", "Case " + id + " is not a case of company " + cocode);
                }
            }
            return Transmitted(request);
        }

        // Items that answer declared evidence of the docket and party become received.
        private static XElement OlfTransmit(XElement request, XElement user)
        {
            XElement meta = Child(request, "applicationMetadata");
            string docket = Text(meta, "docketNumber");
            string party = Text(meta, "partyNumber");
            string problem = CheckOlfParty(docket, party, user);
            if (problem != null)
            {
                return Result("DATAERROR", problem);
            }
            foreach (var id in Children(request, "evidenceItems").Select(e => Text(e, "evidenceItemId")))
            {
                var item = DeclaredItems(docket).FirstOrDefault(i => (string)i.Attribute("id") == id && (string)i.Attribute("party") == party);
                if (item != null)
                {
                    Mark(item, "Yes");
                }
            }
            return Transmitted(request);
        }

        private static XElement TrsTransmit(XElement request, XElement user)
        {
            string caseId = Text(request, "afCaseId");
            string casePartyId = Text(request, "casePartyId");
            XElement c = data.Element("trsCases").Elements("case").FirstOrDefault(o => Strip((string)o.Attribute("afCaseId")) == Strip(caseId));
            if (c == null)
            {
                return Result("DATAERROR", "TRS case " + caseId + " not found");
            }
            if (!c.Elements("party").Any(p => (string)p.Attribute("casePartyId") == casePartyId && Same(p, "cocode", (string)user.Attribute("cocode"))))
            {
                return Result("DATAERROR", "Case party " + casePartyId + " of case " + caseId + " is not company " + (string)user.Attribute("cocode"));
            }
            return Transmitted(request);
        }

        // Records the request (password masked) and answers the number of evidence items received.
        private static XElement Transmitted(XElement request)
        {
            var copy = new XElement(request);
            var password = copy.Descendants().FirstOrDefault(e => e.Name.LocalName == "password");
            if (password != null)
            {
                password.Value = "***";
            }
            string guid = Text(Child(request, "applicationMetadata"), "guid") ?? string.Empty;
            string name = DateTime.UtcNow.ToString("yyyyMMddHHmmssfff") + Interlocked.Increment(ref sequence).ToString("D4")
                + "_" + request.Name.LocalName + "_" + string.Concat(guid.Where(char.IsLetterOrDigit)) + ".xml";
            copy.Save(Path.Combine(StoreFolder, "transmits", name));
            var result = Result("SUCCESS", null);
            result.Add(E("evidenceProcessed", Children(request, "evidenceItems").Count()));
            return result;
        }

        private static void Mark(XElement item, string status)
        {
            item.SetAttributeValue("status", status);
            File.AppendAllText(Path.Combine(StoreFolder, "marks.log"),
                (string)item.Attribute("docket") + "\t" + (string)item.Attribute("id") + "\t" + status + Environment.NewLine);
        }

        // Status changes of earlier runs with the same store folder.
        private static void ApplyMarks()
        {
            string log = Path.Combine(StoreFolder, "marks.log");
            if (!File.Exists(log))
            {
                return;
            }
            foreach (var parts in File.ReadAllLines(log).Select(l => l.Split('\t')).Where(p => p.Length == 3))
            {
                var item = DeclaredItems(parts[0]).FirstOrDefault(i => (string)i.Attribute("id") == parts[1]);
                if (item != null)
                {
                    item.SetAttributeValue("status", parts[2]);
                }
            }
        }

        private static XElement Result(string code, string message)
        {
            return new XElement(Ns + "return", E("errorCode", code), E("errorMessage", message ?? string.Empty));
        }

        private static XElement E(string name, object value)
        {
            var attribute = value as XAttribute;
            return new XElement(Ns + name, attribute != null ? attribute.Value : value);
        }

        private static XElement Date(string name, XAttribute value)
        {
            return value == null ? null : E(name, DateTime.Parse(value.Value).ToString("yyyy-MM-dd'T'HH:mm:ss"));
        }

        private static bool Same(XElement e, string attribute, string value)
        {
            return string.Equals((string)e.Attribute(attribute), value, StringComparison.OrdinalIgnoreCase);
        }

        // Case numbers compare by letters and digits only, in upper case.
        private static string Strip(string number)
        {
            return string.Concat((number ?? string.Empty).Where(char.IsLetterOrDigit)).ToUpperInvariant();
        }

        private static XElement Child(XElement parent, string name)
        {
            return parent == null ? null : parent.Elements().FirstOrDefault(e => e.Name.LocalName == name);
        }

        private static IEnumerable<XElement> Children(XElement parent, string name)
        {
            return parent.Elements().Where(e => e.Name.LocalName == name);
        }

        private static string Text(XElement parent, string name)
        {
            XElement child = Child(parent, name);
            return child == null ? null : child.Value;
        }
    }
}
