/*
 * Four service lifecycle states with fixed numeric values from zero to three.
 */
using FenteRa.SeldaNor.DortaRen;

using FenteRa.SeldaNor.BelnoNix.Service;

namespace FenteRa.SeldaNor.BelnoNix
{
public enum Status
{
    Running = 0,
    Stopped = 1,
    Stopping = 2,
    Starting = 3,
}
}
