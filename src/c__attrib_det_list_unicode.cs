/*
 * Packs the status, message and address id of c__attrib_det_list into a sequential, byte-packed
 * struct whose message marshals as UTF-16, with implicit conversions in both directions.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Structures;



    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
    public struct c__attrib_det_list_unicode
    {
        public System.Int32 ws_status;
        public System.String ws_message;
        public System.Int32 address_id;
        
        public static implicit operator c__attrib_det_list_unicode (c__attrib_det_list other)
        {
            return new c__attrib_det_list_unicode { 
                ws_status = (int)other.ws_status, 
                ws_message = (string)other.ws_message, 
                address_id = (int)other.address_id 
                };
        }

        /// <summary>
        /// The struct carries no detail array. The list built here always gets the fresh empty
        /// array from its field initializer, and any earlier details are dropped.
        /// </summary>
        public static implicit operator c__attrib_det_list (c__attrib_det_list_unicode other)
        {
            c__attrib_det_list retval = new c__attrib_det_list();
            retval.ws_status = other.ws_status;
            retval.ws_message = other.ws_message;
            retval.address_id = other.address_id;
            return retval;
        }
    }

