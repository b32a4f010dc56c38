// Namespace imported by two web-service wrappers; no type of it is used.
namespace FenteRa.SeldaNor.DortaRen.ApplicationUtil
{
}
