

    /*
     * Empty ANSI counterpart of st_rs_service: converting to it yields a default struct, and
     * converting back yields a new structure, so service_name is never carried across.
     */
    using Sybase.PowerBuilder;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct c__st_rs_service_ansi
    {
        public static implicit operator c__st_rs_service_ansi(c__st_rs_service other)
        {
            return default(c__st_rs_service_ansi);
        }

        public static implicit operator c__st_rs_service(c__st_rs_service_ansi other)
        {
            return new c__st_rs_service();
        }
    }

