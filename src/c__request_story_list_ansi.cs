/*
 * Flattens the story list's status and message into an ANSI-marshalled struct with sequential,
 * unpadded layout, and converts in both directions implicitly.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;



    [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public struct c__request_story_list_ansi
    {
        public int ws_status;
        public string ws_message;

        public static implicit operator c__request_story_list_ansi(c__request_story_list other)
        {
            return new c__request_story_list_ansi
            {
                ws_status = (int)other.ws_status,
                ws_message = (string)other.ws_message,
            };
        }

        /// <summary>
        /// The detail array has no field in this struct. Converting back therefore yields a list
        /// whose req_story_dets is the empty array from its field initializer, however many details
        /// the original held.
        /// </summary>
        public static implicit operator c__request_story_list(c__request_story_list_ansi other)
        {
            c__request_story_list result = new c__request_story_list();
            result.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
            result.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
            return result;
        }
    }

