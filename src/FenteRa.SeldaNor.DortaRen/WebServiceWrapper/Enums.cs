/*
 * WebServiceErrorTypes is a bit set, so errors can be combined: TIMEOUT | NETWORK is 9.
 * NONSPECIFIC is 0, so HasFlag(NONSPECIFIC) is true for every value.
 */
using System;
using System.Linq;

namespace FenteRa.SeldaNor.DortaRen.WebServiceWrapper
{
    /// <summary>
    /// Represents errors sent from the service.
    /// </summary>
    [Flags]
    public enum WebServiceErrorTypes
    {
        NONSPECIFIC = 0,        
        TIMEOUT = 1,
        AUTHENTICATION = 1 << 1,
        SOAPFAULT = 1 << 2,
        NETWORK = 1 << 3,
        APPLICATION = 1 << 4
    }

    public enum StatusType
    {
        SUCCESS, ERROR 
    }
}
