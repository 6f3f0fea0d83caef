/*
 * Holds a list of story-detail structures together with a status number and a message, and lets
 * PowerBuilder code copy the list and move it through an Any value. ToUnboundedAnyArray packs the
 * three fields into an any-array in declaration order. The explicit operator unpacks such an array
 * by position, so the two must keep the same field order.
 */
using Sybase.PowerBuilder;



    [PBGroup("request_story_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
    public class c__request_story_list : Sybase.PowerBuilder.PBStructure
    {
        /// <summary>
        /// Elements are typed as c__request_story_details, and each new instance starts with its
        /// own empty array from this initializer.
        /// </summary>
        [PBArray(typeof(c__request_story_details))]
        public PBUnboundedArray req_story_dets = new PBUnboundedArray(typeof(c__request_story_details));
        public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
        public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
    
        public override object Clone()
        {
            c__request_story_list clone = (c__request_story_list) base.Clone();
            // Unlike the status and message, the array is a container that can be added to. It
            // therefore gets its own Clone call instead of a plain reference copy.
            clone.req_story_dets = (Sybase.PowerBuilder.PBUnboundedArray)((Sybase.PowerBuilder.PBArray)this.req_story_dets).Clone();
            clone.ws_status = this.ws_status;
            clone.ws_message = this.ws_message;
            return clone;
        }
    
        public static explicit operator c__request_story_list(Sybase.PowerBuilder.PBAny v)
        {
            // An Any holding an unbounded array is the packed form produced by
            // ToUnboundedAnyArray. Its indexes are 1-based, so 1, 2 and 3 map to the detail array,
            // the status and the message.
            if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
            {
                Sybase.PowerBuilder.PBUnboundedArray array = (Sybase.PowerBuilder.PBUnboundedArray) (Sybase.PowerBuilder.PBArray) v;
                c__request_story_list result = new c__request_story_list();
                result.req_story_dets = (Sybase.PowerBuilder.PBUnboundedArray) (Sybase.PowerBuilder.PBArray) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[1 /*req_story_dets*/]);
                result.ws_status = (Sybase.PowerBuilder.PBLong) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[2 /*ws_status*/]);
                result.ws_message = (Sybase.PowerBuilder.PBString) ((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray) array)[3 /*ws_message*/]);
                return result;
            }
            // Any other content is taken to be this structure already and is cast directly. A
            // value of a different type fails this cast, and a matching value returns the same
            // object rather than a copy.
            return (c__request_story_list) v.Value;
        }
    
        /// <summary>
        /// The order of the Add calls defines the positions the explicit operator reads back: the
        /// detail array is first, the status second and the message third.
        /// </summary>
        public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
        {
            Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
            array.Add(new Sybase.PowerBuilder.PBAny((Sybase.PowerBuilder.PBArray)this.req_story_dets));
            array.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
            array.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
            return array;
        }
    }

