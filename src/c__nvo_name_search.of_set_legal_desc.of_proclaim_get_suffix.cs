/*
 * Builds two text descriptions of a property from its property number, each read from the database
 * through the object's transaction, proptransobj. of_set_legal_desc returns the legal description
 * computed by a database scalar function. of_proclaim_get_suffix reads one address row and formats
 * its unit range and house number range into a single string. Both methods turn null database
 * values into empty strings before building or returning text. The two methods share no state and
 * can be called in any order.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBGenerics = Sybase.PowerBuilder.Generics;



    using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;


        public partial class c__nvo_name_search : PBNonVisualObject
        {
            /// <summary>
            /// Returns the legal description for a_property_no by calling the database function
            /// with the property number, the value 1, the delimiter "~" and the current date and
            /// time. The FROM and WHERE clauses only supply a row, so the function's result comes
            /// back as a single string column; a null result is returned as an empty string.
            /// </summary>
            [PBFunction("of_set_legal_desc", PBModifier.PUBLIC, PBFunctionType.FUNCTION)]
            public virtual PBString of_set_legal_desc(PBString a_property_no)
            {
                PBInt li_sw_included_accounts = PBInt.DefaultValue;
                PBString ls_delim = PBString.DefaultValue;
                PBString ls_retorn = PBString.DefaultValue;
                PBString ls_legal_desc = PBString.DefaultValue;
                PBDateTime ldt_as_of_date = PBDateTime.DefaultValue;

                // Here ls_retorn carries the property number into the query as its first argument;
                // it is not the value returned.
                ls_retorn = a_property_no;
                li_sw_included_accounts = new PBInt(1);
                ls_delim = new PBString("~");
                ldt_as_of_date = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());

                {
                    IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    IPBValue[] dbIn1 = new IPBValue[] { ls_legal_desc };
                    // dbIn2 holds the four arguments in the order their placeholders appear in the
                    // statement text, and dbIn1 receives the one output column. Select takes
                    // inputs before outputs, so they are passed as dbIn2, dbIn1, the reverse of
                    // the second method.
                    IPBValue[] dbIn2 = new IPBValue[] { ls_retorn, li_sw_included_accounts, ls_delim, ldt_as_of_date };
                    PBDataType[] dbDataTypes = new PBDataType[] { PBDataType.STRING };
                    PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[] {"select dbo.funnucPropLegalDesc (", ",", ",", ",", ")    from dbo.sysfiles (nolock)   where fileid = 1    "}, new IPBValue[] {ls_retorn, li_sw_included_accounts, ls_delim, ldt_as_of_date}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), dbIn2, dbIn1, dbDataTypes, this.proptransobj);
                    ls_legal_desc = (PBString)dbIn1[0];
                }

                if (PBSystemFunctions.IsNull(ls_legal_desc))
                {
                    ls_legal_desc = new PBString("");
                }

                return ls_legal_desc;
            }

            /// <summary>
            /// Formats the address of a_property_no as a unit part and a house part, joined by "/"
            /// when both are present and by a space otherwise, then trimmed.
            /// </summary>
            [PBFunction("of_proclaim_get_suffix", PBModifier.PUBLIC, PBFunctionType.FUNCTION)]
            public virtual PBString of_proclaim_get_suffix(PBString a_property_no)
            {
                PBString ls_street_no = PBString.DefaultValue;
                PBString ls_retorn = PBString.DefaultValue;
                PBString ls_result_temp = PBString.DefaultValue;
                PBString ls_street_name = PBString.DefaultValue;
                PBString ls_begin_segment = PBString.DefaultValue;
                PBString ls_house_no = PBString.DefaultValue;
                PBString ls_is_del = PBString.DefaultValue;
                PBString ls_unit_no_to = PBString.DefaultValue;
                PBString ls_house_no_suffix = PBString.DefaultValue;
                PBString ls_rle_segment = PBString.DefaultValue;
                PBString ls_end_segment = PBString.DefaultValue;
                PBString ls_unit_no = PBString.DefaultValue;
                PBString ls_unit_no_suffix = PBString.DefaultValue;
                PBLong ld_street_no = PBLong.DefaultValue;
                PBLong ld_house_no = PBLong.DefaultValue;
                PBLong ld_house_no_to = PBLong.DefaultValue;
                PBLong ld_unit_no = PBLong.DefaultValue;
                PBLong ld_unit_no_to = PBLong.DefaultValue;

                // Shows the hourglass pointer while the lookup and formatting run.
                Sybase.PowerBuilder.PBSystemFunctions.SetPointer(new PBPointerValue(PBPointer.PB_HOURGLASS));

                ls_street_no = a_property_no;

                {
                    IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    IPBValue[] dbIn1 = new IPBValue[] { ls_street_no };
                    // Columns are bound to these variables by position, not by name. So
                    // ls_street_name receives house_no_suffix, ls_house_no receives
                    // house_no_to_suffix, ls_is_del receives unit_desc, ls_house_no_suffix
                    // receives unit_no_suffix, and ls_unit_no receives unit_no_to_suffix.
                    IPBValue[] dbIn2 = new IPBValue[] { ld_street_no, ld_house_no, ls_street_name, ld_house_no_to, ls_house_no, ls_is_del, ld_unit_no, ls_house_no_suffix, ld_unit_no_to, ls_unit_no };
                    PBDataType[] dbDataTypes = new PBDataType[] { PBDataType.LONG, PBDataType.LONG, PBDataType.STRING, PBDataType.LONG, PBDataType.STRING, PBDataType.STRING, PBDataType.LONG, PBDataType.STRING, PBDataType.LONG, PBDataType.STRING };
                    PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[] {"select street_no,house_no,house_no_suffix,house_no_to,house_no_to_suffix,   unit_desc,unit_no,unit_no_suffix,unit_no_to,unit_no_to_suffix     from nucaddress    WHERE property_no = ", " "}, new IPBValue[] {ls_street_no}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), dbIn1, dbIn2, dbDataTypes, this.proptransobj);
                    ld_street_no = (PBLong)dbIn2[0];
                    ld_house_no = (PBLong)dbIn2[1];
                    ls_street_name = (PBString)dbIn2[2];
                    ld_house_no_to = (PBLong)dbIn2[3];
                    ls_house_no = (PBString)dbIn2[4];
                    ls_is_del = (PBString)dbIn2[5];
                    ld_unit_no = (PBLong)dbIn2[6];
                    ls_house_no_suffix = (PBString)dbIn2[7];
                    ld_unit_no_to = (PBLong)dbIn2[8];
                    ls_unit_no = (PBString)dbIn2[9];
                }

                // In PowerBuilder a null operand makes a whole concatenation null, so each string
                // column is turned into "" before the parts below are joined.
                if (PBSystemFunctions.IsNull(ls_street_name))
                {
                    ls_street_name = new PBString("");
                }

                if (PBSystemFunctions.IsNull(ls_house_no))
                {
                    ls_house_no = new PBString("");
                }

                if (PBSystemFunctions.IsNull(ls_is_del))
                {
                    ls_is_del = new PBString("");
                }

                if (PBSystemFunctions.IsNull(ls_house_no_suffix))
                {
                    ls_house_no_suffix = new PBString("");
                }

                if (PBSystemFunctions.IsNull(ls_unit_no))
                {
                    ls_unit_no = new PBString("");
                }

                // The unit part is built only for a positive unit number, in this order:
                // unit_desc, the unit number, its suffix, then "-" with unit_no_to when that is
                // positive, and the last suffix. A trailing space is added only to non-empty text
                // pieces. For example, unit_desc "APT", unit 5, unit_no_to 7 and empty suffixes
                // give "APT 5-7".
                if (ld_unit_no > 0 && !(PBSystemFunctions.IsNull(ld_unit_no)))
                {
                    ls_rle_segment = PBSystemFunctions.String(ld_unit_no);

                    if (ls_is_del != "")
                    {
                        ls_is_del = ls_is_del + " ";
                    }

                    if (ls_house_no_suffix != "")
                    {
                        ls_house_no_suffix = ls_house_no_suffix + " ";
                    }

                    // ls_begin_segment is reset in both branches because the house part below
                    // reuses it for its own range dash.
                    if (ld_unit_no_to > 0 && !(PBSystemFunctions.IsNull(ld_unit_no_to)))
                    {
                        ls_begin_segment = "-";
                        ls_unit_no_to = PBSystemFunctions.String(ld_unit_no_to);

                        if (ls_unit_no != "")
                        {
                            ls_unit_no = ls_unit_no + " ";
                        }
                    }
                    else
                    {
                        ls_begin_segment = "";
                    }

                    ls_result_temp = ls_is_del + ls_rle_segment + ls_house_no_suffix + ls_begin_segment + ls_unit_no_to + ls_unit_no;
                }
                else
                {
                    ls_result_temp = "";
                }

                // The house part follows the same pattern, using the house number,
                // house_no_suffix, "-" with house_no_to, and house_no_to_suffix. ls_unit_no_suffix
                // is reused here to hold the house_no_to text. For example, house 12, house_no_to
                // 14 and empty suffixes give "12-14".
                if (ld_house_no > 0 && !(PBSystemFunctions.IsNull(ld_house_no)))
                {
                    ls_end_segment = PBSystemFunctions.String(ld_house_no);

                    if (ls_street_name != "")
                    {
                        ls_street_name = ls_street_name + " ";
                    }

                    if (ld_house_no_to > 0 && !(PBSystemFunctions.IsNull(ld_house_no_to)))
                    {
                        ls_begin_segment = "-";
                        ls_unit_no_suffix = PBSystemFunctions.String(ld_house_no_to);

                        if (ls_house_no != "")
                        {
                            ls_house_no = ls_house_no + " ";
                        }
                    }
                    else
                    {
                        ls_begin_segment = "";
                    }

                    ls_rle_segment = ls_end_segment + ls_street_name + ls_begin_segment + ls_unit_no_suffix + ls_house_no;
                }
                else
                {
                    ls_rle_segment = "";
                    ls_end_segment = "0";
                }

                // When both parts exist they are joined with "/". For example, "APT 5-7" and
                // "12-14" give "APT 5-7/12-14"; Trim also strips any trailing space left by a
                // suffix.
                if (ls_result_temp != "" && ls_rle_segment != "")
                {
                    ls_retorn = PBSystemFunctions.Trim(ls_result_temp + "/" + ls_rle_segment);
                }
                else
                {
                    // When one part is empty, Trim removes the joining space and any trailing
                    // space, so only the other part is returned; when both are empty the result is
                    // "".
                    ls_retorn = PBSystemFunctions.Trim(ls_result_temp + " " + ls_rle_segment);
                }

                return ls_retorn;
            }
        }
    

