/*
 * Zero-based enumerations, so a field left at its default reads as INVALID, None or SUCCESS.
 */
namespace FenteRa.SeldaNor.DortaRen
{
    public enum ProxyModeType
    {
        INVALID,
        AUTO,
        SYSTEM,
        MANUAL,
        NONE
    }

    public enum ErrorType
    {
        None,
        FileNotFound,
        IllegalPath,
        IllegalFileFormat,
        AccessViolation,
        FileRead,
        General
    }

    public enum SendMessageStatus
    {
        SUCCESS,
        TIMEOUT,
        ERROR
    }
}
