/*
 * Mirrors the story-details PowerBuilder structure as a flat value type for native calls, with its
 * string fields marshalled as UTF-16 wide text, and converts to and from that structure
 * implicitly. The first operator unwraps each PowerBuilder value into a plain int, DateTime or
 * string for the outbound direction. The second operator wraps each plain value back into a new
 * structure. Both operators handle the same thirteen fields, in the same order as the ANSI struct.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;



    /// <summary>
    /// Sequential layout with Pack=1 fixes the native order to declaration order with no padding.
    /// Any change to the field list shifts the offsets that native code reads.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
    public struct c__request_story_details_unicode
    {
        public int id;
        public System.DateTime storydate;
        public int actionid;
        public string firstname;
        public string lastname;
        public string notecode;
        public string notename;
        public string comments;
        public string status;
        public System.DateTime duedate;
        public string story_type;
        public string finalised_ind;
        public System.DateTime outcomedate;

        /// <summary>
        /// The casts rely on the explicit conversions from the PowerBuilder wrapper types, and
        /// nothing is validated before the values are copied out.
        /// </summary>
        public static implicit operator c__request_story_details_unicode(c__request_story_details other)
        {
            return new c__request_story_details_unicode
            {
                id = (int)other.id,
                storydate = (System.DateTime)other.storydate,
                actionid = (int)other.actionid,
                firstname = (string)other.firstname,
                lastname = (string)other.lastname,
                notecode = (string)other.notecode,
                notename = (string)other.notename,
                comments = (string)other.comments,
                status = (string)other.status,
                duedate = (System.DateTime)other.duedate,
                story_type = (string)other.story_type,
                finalised_ind = (string)other.finalised_ind,
                outcomedate = (System.DateTime)other.outcomedate,
            };
        }

        public static implicit operator c__request_story_details(c__request_story_details_unicode other)
        {
            // Every call builds a fresh structure instead of filling an existing one, so results
            // from separate conversions are independent objects.
            c__request_story_details result = new c__request_story_details();
            result.id = (Sybase.PowerBuilder.PBLong)other.id;
            result.storydate = (Sybase.PowerBuilder.PBDateTime)other.storydate;
            result.actionid = (Sybase.PowerBuilder.PBLong)other.actionid;
            result.firstname = (Sybase.PowerBuilder.PBString)other.firstname;
            result.lastname = (Sybase.PowerBuilder.PBString)other.lastname;
            result.notecode = (Sybase.PowerBuilder.PBString)other.notecode;
            result.notename = (Sybase.PowerBuilder.PBString)other.notename;
            result.comments = (Sybase.PowerBuilder.PBString)other.comments;
            result.status = (Sybase.PowerBuilder.PBString)other.status;
            result.duedate = (Sybase.PowerBuilder.PBDateTime)other.duedate;
            result.story_type = (Sybase.PowerBuilder.PBString)other.story_type;
            result.finalised_ind = (Sybase.PowerBuilder.PBString)other.finalised_ind;
            result.outcomedate = (Sybase.PowerBuilder.PBDateTime)other.outcomedate;
            return result;
        }
    }

