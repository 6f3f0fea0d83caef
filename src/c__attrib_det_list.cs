/*
 * Holds a list of attribute-detail records together with a status, a message and an address id. It
 * converts to and from a flat PowerBuilder any-array.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Structures;



    [PBGroup("attrib_det_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
    public class c__attrib_det_list : PBStructure
    {
        /// <summary>
        /// Elements are typed as c__attrib_det_details, and the initializer gives each new instance
        /// its own empty array.
        /// </summary>
        [PBArray(typeof(c__attrib_det_details))]
        public PBUnboundedArray attrib_det_det = new PBUnboundedArray(typeof(c__attrib_det_details));
        public PBLong ws_status = PBLong.DefaultValue;
        public PBString ws_message = PBString.DefaultValue;
        public PBLong address_id = PBLong.DefaultValue;
        
        public override object Clone()
        {
            c__attrib_det_list theClone = (c__attrib_det_list)base.Clone();
            // The array is cloned separately so that the copy does not share it with the original.
            theClone.attrib_det_det = (PBUnboundedArray)((PBArray)this.attrib_det_det).Clone();
            theClone.ws_status = this.ws_status;
            theClone.ws_message = this.ws_message;
            theClone.address_id = this.address_id;
            return theClone;
        }

        public static explicit operator c__attrib_det_list(PBAny v)
        {
            // An array-backed value is unpacked by position, in the same order that
            // ToUnboundedAnyArray adds them: 1 is the detail array, 2 the status, 3 the message
            // and 4 the address id. Any other value is cast directly, which throws
            // InvalidCastException unless it is a c__attrib_det_list or null.
            if (v.Value is PBUnboundedArray)
            {
                PBUnboundedArray pbarray = (PBUnboundedArray)(PBArray)v;
                c__attrib_det_list o = new c__attrib_det_list();
                o.attrib_det_det = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)pbarray)[1];
                o.ws_status = (PBLong)(PBAny)((PBArray)pbarray)[2];
                o.ws_message = (PBString)(PBAny)((PBArray)pbarray)[3];
                o.address_id = (PBLong)(PBAny)((PBArray)pbarray)[4];
                return o;
            }
            else
                return (c__attrib_det_list)v.Value;
        }

        public override PBUnboundedAnyArray ToUnboundedAnyArray()
        {
            PBUnboundedAnyArray pbarray = new PBUnboundedAnyArray();
            ((PBUnboundedArray)pbarray).Add(new PBAny((PBArray)this.attrib_det_det));
            ((PBUnboundedArray)pbarray).Add(new PBAny(this.ws_status));
            ((PBUnboundedArray)pbarray).Add(new PBAny(this.ws_message));
            ((PBUnboundedArray)pbarray).Add(new PBAny(this.address_id));
            return pbarray;
        }
    }

