

    /*
     * A PowerBuilder structure holding one unbounded string array, which it can clone, rebuild
     * from a PBAny, and flatten into an any array whose single element is that array.
     */
    using Sybase.PowerBuilder;

    [PBGroup("st_rs_service", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
    public class c__st_rs_service : PBStructure
    {
        [PBArray(typeof(PBString))]
        public PBUnboundedStringArray service_name = new PBUnboundedStringArray();

        public override object Clone()
        {
            c__st_rs_service _service = (c__st_rs_service) base.Clone();
            // Replaces whatever base.Clone left in service_name with the result of the array's own
            // Clone.
            _service.service_name = (PBUnboundedStringArray) this.service_name.Clone();
            return _service;
        }

        public static explicit operator c__st_rs_service(PBAny v)
        {
            // An unbounded array is read by position: element 1 is service_name, the only item
            // ToUnboundedAnyArray adds. Any other value is cast directly to the structure.
            if (v.Value is PBUnboundedArray)
            {
                PBUnboundedArray arrayVal = (PBUnboundedArray) (PBArray) v;
                c__st_rs_service _service = new c__st_rs_service();
                _service.service_name = (PBUnboundedStringArray) (PBArray) ((PBAny) arrayVal[1]);
                return _service;
            }
            return (c__st_rs_service) v.Value;
        }

        public override PBUnboundedAnyArray ToUnboundedAnyArray()
        {
            PBUnboundedAnyArray array = new PBUnboundedAnyArray();
            array.Add(new PBAny((PBArray) this.service_name));
            return array;
        }
    }

