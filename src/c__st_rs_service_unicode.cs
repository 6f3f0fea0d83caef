

    /*
     * Empty Unicode counterpart of st_rs_service: both conversions ignore their argument,
     * returning a default struct one way and a freshly constructed structure with its own new
     * service_name array the other way.
     */
    using Sybase.PowerBuilder;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
    public struct c__st_rs_service_unicode
    {
        public static implicit operator c__st_rs_service_unicode(c__st_rs_service other)
        {
            return default(c__st_rs_service_unicode);
        }

        public static implicit operator c__st_rs_service(c__st_rs_service_unicode other)
        {
            return new c__st_rs_service();
        }
    }

