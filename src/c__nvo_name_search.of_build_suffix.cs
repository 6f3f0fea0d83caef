/*
 * Builds the displayed house-number text for a property from a numeric house number, a prefix, a
 * suffix and a property-system code. A positive number is joined with the prefix and suffix by
 * slashes, while a zero or negative number leaves only the prefix and suffix. Certain system codes
 * then replace that result with the prefix alone, or with the prefix and suffix. When both prefix
 * and suffix are empty, the result is empty whatever the number.
 */
using Sybase.PowerBuilder;

[PBGroupAttribute("nvo_name_search", PBGroupType.UserObject, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", (string)null)]
public partial class c__nvo_name_search : PBNonVisualObject
{

    [PBFunctionAttribute("of_build_suffix", PBModifier.None, (PBFunctionType)4)]
    public virtual PBString of_build_suffix(PBLong house_no, PBString suffix, PBString prefix, PBString prop_sys)
    {
        PBLong local_house_no = PBLong.DefaultValue;
        PBInt li_slash_pos = PBInt.DefaultValue;
        PBString ls_house_nos = PBString.DefaultValue;
        PBString ls_suffix = PBString.DefaultValue;
        PBString ls_prefix = PBString.DefaultValue;
        PBString ls_hns = PBString.DefaultValue;
        PBString ls_slash = PBString.DefaultValue;
        PBString ls_prop_sys = PBString.DefaultValue;

        ls_suffix = suffix;
        ls_prefix = prefix;
        local_house_no = house_no;
        ls_prop_sys = prop_sys;
        // The working value starts as the number's text, for example 12 gives "12", and the
        // branches below extend or replace it.
        ls_hns = PBSystemFunctions.String(local_house_no);

        if ((bool)((ls_suffix == new PBString("")) & (ls_prefix == new PBString(""))))
            //IF CASE HAS NEITHER A SUFFIX NOR A PREFIX, THEN SET THE RETURN VALUE EQUAL TO AN EMPTY STRING
            ls_house_nos = new PBString("");
        else
        {
            // A positive number is kept, so prefix "A", number 12 and suffix "B" give "A/12/B".
            if ((bool)(local_house_no > (PBLong)new PBInt(0)))
            {
                if ((bool)(ls_prefix != new PBString("")))
                {
                    ls_slash = ls_prefix + new PBString("/") + ls_hns;
                    ls_hns = ls_slash;
                }

                if ((bool)(ls_suffix != new PBString("")))
                {
                    // A suffix containing a hyphen is appended with no slash, so number 12 with
                    // suffix "-14" gives "12-14" rather than "12/-14".
                    li_slash_pos = (PBInt)PBSystemFunctions.Pos(ls_suffix, new PBString("-"));
                    if ((bool)(li_slash_pos > (PBLong)new PBInt(0)))
                        ls_slash = ls_hns + ls_suffix;
                    else
                        ls_slash = ls_hns + new PBString("/") + ls_suffix;
                    ls_hns = ls_slash;
                }
            }
            else
            {	//* house_no <= 0 *
                // With a zero or negative number the number's text is dropped, leaving the prefix,
                // the suffix, or prefix/suffix.
                ls_hns = new PBString("");
                if ((bool)(ls_prefix != new PBString("")))
                {
                    ls_hns = ls_prefix;
                }

                if ((bool)(ls_suffix != new PBString("")))
                {
                    if ((bool)(ls_hns != new PBString("")))
                        ls_slash = ls_hns + new PBString("/") + ls_suffix;
                    else
                        ls_slash = ls_suffix;
                    ls_hns = ls_slash;
                }
            }

            //IF PROPERTY SYSTEM C OR G, ONLY THE PROPERTY PREFIX IS DISPLAYED
            if ((bool)((ls_prop_sys == new PBString("C")) | (ls_prop_sys == new PBString("G"))))
                ls_hns = ls_prefix;

            //IF PROPERTY SYSTEM B, D, M OR L, DISPLAY THE SUFFIX, PRECEDED BY THE PREFIX
            //AND A SLASH WHEN THERE IS A PREFIX
            if ((bool)((ls_prop_sys == new PBString("B")) | (ls_prop_sys == new PBString("D")) | (ls_prop_sys == new PBString("M")) | (ls_prop_sys == new PBString("L"))))
            {
                // These codes ignore the number; with an empty prefix the result is just the
                // suffix, which may itself be empty.
                if ((bool)(ls_prefix == new PBString("")))
                    ls_hns = ls_suffix;
                else
                    ls_hns = ls_prefix + new PBString("/") + ls_suffix;
            }

            // For system codes other than those checked above, the slash-built value is returned
            // unchanged.
            ls_house_nos = ls_hns;
        }

        return ls_house_nos;
    }
}
