/*
 * Mirrors the story-details PowerBuilder structure as a flat value type for calls into native
 * code, with its string fields marshalled as ANSI text, and converts to and from that structure
 * implicitly. Outbound data passes through the first operator, which unwraps each PowerBuilder
 * value into a plain int, DateTime or string. Inbound data passes through the second operator,
 * which wraps each plain value back into a new structure. Both operators carry the same thirteen
 * fields.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;



    /// <summary>
    /// Sequential layout with Pack=1 places the fields in native memory in declaration order with
    /// no padding between them. Reordering, adding or removing a field therefore changes what
    /// native code finds at each offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public struct c__request_story_details_ansi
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
        /// Each cast uses the PowerBuilder type's explicit conversion to the plain .NET type, and
        /// no value is checked or trimmed along the way.
        /// </summary>
        public static implicit operator c__request_story_details_ansi(c__request_story_details other)
        {
            return new c__request_story_details_ansi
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

        public static implicit operator c__request_story_details(c__request_story_details_ansi other)
        {
            // A new structure is created on every conversion, so the caller never receives an
            // instance that someone else also holds.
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

