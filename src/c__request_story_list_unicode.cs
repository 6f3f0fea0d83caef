/*
 * Flattens the story list's status and message into a UTF-16-marshalled struct with sequential,
 * unpadded layout, and converts in both directions implicitly.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;



    [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
    public struct c__request_story_list_unicode
    {
        public int ws_status;
        public string ws_message;

        public static implicit operator c__request_story_list_unicode(c__request_story_list other)
        {
            return new c__request_story_list_unicode
            {
                ws_status = (int)other.ws_status,
                ws_message = (string)other.ws_message,
            };
        }

        /// <summary>
        /// Only the status and message come back from this struct. The returned list's
        /// req_story_dets is the empty array created by its initializer, even if the source list
        /// had details.
        /// </summary>
        public static implicit operator c__request_story_list(c__request_story_list_unicode other)
        {
            c__request_story_list result = new c__request_story_list();
            result.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
            result.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
            return result;
        }
    }

