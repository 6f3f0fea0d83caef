/*
 * Provides two credential-checked lookups on the traveller object, a name search and an address
 * lookup, each returning a result object with ws_status and ws_message. Both first pass user_id
 * and password to f_check_login; if validation fails, the login's status and message are copied
 * into the result and nothing else runs. After a good login, the name lookup reads the caller's
 * security group from sr_responsible and checks a privacy permission for it. It stores that flag
 * on the search parameters and hands them to a c__nvo_name_search helper. The address lookup hands
 * its three keys straight to the same helper type.
 */
using System;
using Sybase.PowerBuilder;

[Sybase.PowerBuilder.PBGroupAttribute("ws_traveller", Sybase.PowerBuilder.PBGroupType.Object, "c:\\devt\\elrilin\\belnenor\\traveller.pbl", null)]
public partial class c__ws_traveller : Sybase.PowerBuilder.PBNonVisualObject
{

    /// <summary>
    /// Returns a name search result whose status comes from the login check, from the helper's
    /// search, or is -1 when search_param is not a valid object or has all ten criteria blank.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("ws_name_lookup", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__name_search_result ws_name_lookup(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, c__name_search search_param)
    {

        //Local Variables
        Sybase.PowerBuilder.PBLong ll_status;
        Sybase.PowerBuilder.PBLong ll_name_id;

        Sybase.PowerBuilder.PBString ls_status;
        // Given a value so it can go into the into-array before the select runs; the selected
        // group replaces it afterwards.
        Sybase.PowerBuilder.PBString ls_responsible_group = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.PBString ls_surname;
        Sybase.PowerBuilder.PBString ls_given_names;
        Sybase.PowerBuilder.PBString ls_initials;
        Sybase.PowerBuilder.PBString ls_phone;
        Sybase.PowerBuilder.PBString ls_work;
        Sybase.PowerBuilder.PBString ls_mobile;
        Sybase.PowerBuilder.PBString ls_fax;
        Sybase.PowerBuilder.PBString ls_email;
        Sybase.PowerBuilder.PBString ls_company_name;

        Sybase.PowerBuilder.PBBoolean lb_validate;
        Sybase.PowerBuilder.PBBoolean lb_privacy_ok;


        c__nvo_name_search lnv_name_search;
        c__login_result lnv_login_result;
        c__name_search_result lnv_search_result;

        // Both objects are created up front so every failure branch has a result to fill; the
        // login object is replaced by a clone of f_check_login's result just below.
        lnv_login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        lnv_search_result = (c__name_search_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search_result));

        //Login the user
        lnv_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

        lb_validate = lnv_login_result.validated;
        ll_status = lnv_login_result.ws_status;
        ls_status = lnv_login_result.ws_message;

        // On a failed login the login's own status and message pass through unchanged to the
        // caller.
        if (lb_validate == new PBBoolean(false))
        {
            lnv_search_result.ws_status = ll_status;
            lnv_search_result.ws_message = ls_status;
        }//end if 
        else
        if (!PBSystemFunctions.IsValid(search_param))
        {
            lnv_search_result.ws_status = new PBInt(-1);
            lnv_search_result.ws_message = new PBString("Error - No search parameter supplied");
        }//end if
        else
        {
            // The helper lives only for this branch and is destroyed once the search returns.
            lnv_name_search = (c__nvo_name_search)base.CreateInstance(typeof(c__nvo_name_search));
            //Check Responsibility and Privacy
            Sybase.PowerBuilder.IPBValue[] lv_into = new Sybase.PowerBuilder.IPBValue[] { ls_responsible_group };
            // The SQL text is split around the one bound value, user_id; upper on both sides makes
            // the user match case-insensitive.
            Sybase.PowerBuilder.DB.DBStatement lst_select = new Sybase.PowerBuilder.DB.DBStatement(
                new string[] { "select security_group     from sr_responsible    where upper (user_id)= upper (", ")" },
                new Sybase.PowerBuilder.IPBValue[] { user_id });
            Sybase.PowerBuilder.DB.DBStatement lst_output = new Sybase.PowerBuilder.DB.DBStatement(
                lst_select,
                new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
            // Runs the select on the application's sqlca transaction, binding user_id and writing
            // the first column, typed as a string, into lv_into[0].
            Sybase.PowerBuilder.DB.PBSQL.Select(
                Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                lst_output,
                new Sybase.PowerBuilder.IPBValue[] { user_id },
                lv_into,
                new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String },
                c__traveller.GetCurrentApplication().sqlca);
            ls_responsible_group = (PBString)lv_into[0];

            // The permission result is written back onto the caller's search_param, so the
            // helper's search sees it as search_property_rating.
            lb_privacy_ok = (c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("MAINT3"), new PBString("EXCLUDEPR"), ls_responsible_group));
            search_param.search_property_rating = lb_privacy_ok;

            ll_name_id = search_param.name_id;
            ls_surname = search_param.surname;
            ls_given_names = search_param.given_names;
            ls_initials = search_param.initials;
            ls_phone = search_param.telephone;
            ls_work = search_param.work_phone;
            ls_mobile = search_param.mobile_no;
            ls_fax = search_param.fax_no;
            ls_email = search_param.email_address;
            ls_company_name = search_param.company_name;

            // Uses non-short-circuit & so every field is compared; the search is rejected only
            // when all ten are zero or empty. For example, name_id 0 with surname "SMITH" still
            // goes on to of_name_search.
            if ((ll_name_id == new PBInt(0) & ls_surname == new PBString("") & ls_given_names == new PBString("") & ls_initials == new PBString("") & ls_phone == new PBString("") & ls_work == new PBString("") & ls_mobile == new PBString("") & ls_fax == new PBString("") & ls_email == new PBString("") & ls_company_name == new PBString("")))
            {
                lnv_search_result.ws_status = new PBInt(-1);
                lnv_search_result.ws_message = new PBString("Error -  No search parameter supplied");
            }//end if
            else
            {
                // The helper's result is cloned before the helper is destroyed below, so the
                // returned object does not depend on it.
                lnv_search_result = (c__name_search_result)PBSystemFunctions.PBClone(lnv_name_search.of_name_search(search_param));
            }//end if

            ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(lnv_name_search);


        }//end if
        return lnv_search_result;
    }
    /// <summary>
    /// Returns an address lookup result for one name, identified by name_origin, name_id and
    /// name_ctr. Only the login is checked here; the three keys are not validated before they go to
    /// the helper.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("ws_address_lookup", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__address_lookup_result ws_address_lookup(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString name_origin, Sybase.PowerBuilder.PBLong name_id, Sybase.PowerBuilder.PBLong name_ctr)
    {

        //Local Variables
        Sybase.PowerBuilder.PBLong ll_status;

        Sybase.PowerBuilder.PBString ls_status;

        Sybase.PowerBuilder.PBBoolean lb_validate;


        c__nvo_name_search lnv_name_search;
        c__login_result lnv_login_result;
        c__address_lookup_result lnv_address_result;

        lnv_login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        lnv_address_result = (c__address_lookup_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_lookup_result));

        //Login the user
        lnv_login_result = (c__login_result)PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

        lb_validate = lnv_login_result.validated;
        ll_status = lnv_login_result.ws_status;
        ls_status = lnv_login_result.ws_message;

        // As in the name lookup, a failed login returns only the login's status and message.
        if (lb_validate == new PBBoolean(false))
        {
            lnv_address_result.ws_status = ll_status;
            lnv_address_result.ws_message = ls_status;
        }//end if 
        else
        {
           lnv_name_search = (c__nvo_name_search)base.CreateInstance(typeof(c__nvo_name_search));

            // The helper's result is cloned into the returned object, replacing the one created at
            // the start.
            lnv_address_result = (c__address_lookup_result)PBSystemFunctions.PBClone((lnv_name_search.of_lookup_address(name_origin, name_id, name_ctr)));
        }//end if
        return lnv_address_result;
    }
}
