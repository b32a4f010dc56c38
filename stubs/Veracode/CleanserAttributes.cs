// Stand-in for the Veracode.Attributes library (not served by the package registry):
// the two marker attributes the code puts on its cleansing methods. They change no behaviour.
using System;

namespace Veracode.Attributes
{
    [AttributeUsage(AttributeTargets.Method)]
    public class FilePathCleanserAttribute : Attribute
    {
        public string UserComment { get; set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class CRLFCleanserAttribute : Attribute
    {
        public string UserComment { get; set; }
    }
}
