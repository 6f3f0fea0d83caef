/*
 * Records one contact name for the request by appending its details to a set of parallel instance
 * arrays that share one index. A call whose contact fields are all empty is dropped. The name type
 * passed in may be a description or a code. It is first looked up in sr_name_type as a description
 * and turned into its code, then checked as a code, and if neither query succeeds the instance
 * default type is used instead. The next index comes from the surname array, so each call adds the
 * same slot to every array.
 */
using Sybase.PowerBuilder;

public partial class c__n_elrilin_addrequest : Sybase.PowerBuilder.PBNonVisualObject
{
	[Sybase.PowerBuilder.PBFunctionAttribute("addnamedetails", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.SUBROUTINE)]
	public virtual void addnamedetails(Sybase.PowerBuilder.PBString a_surname,Sybase.PowerBuilder.PBString a_given,Sybase.PowerBuilder.PBString a_initials,Sybase.PowerBuilder.PBString a_title,Sybase.PowerBuilder.PBString a_phone,Sybase.PowerBuilder.PBString a_work,Sybase.PowerBuilder.PBString a_mobile,Sybase.PowerBuilder.PBString a_company,Sybase.PowerBuilder.PBString a_email,Sybase.PowerBuilder.PBString a_name_type,Sybase.PowerBuilder.PBString a_fax,Sybase.PowerBuilder.PBLong a_name_ctr,Sybase.PowerBuilder.PBLong a_name_id,Sybase.PowerBuilder.PBString a_responsible_code)
	{
		Sybase.PowerBuilder.PBLong l_name_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_all_exists = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBString l_name_description = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_type_code = Sybase.PowerBuilder.PBString.DefaultValue;
		// Skips the call only when all nine contact fields are empty. Fax, name type, the two ids
		// and the responsible code are not checked, so a call carrying only a fax is still
		// dropped.
		if ((bool)(a_surname == new Sybase.PowerBuilder.PBString("") & a_given == new Sybase.PowerBuilder.PBString("") & a_initials == new Sybase.PowerBuilder.PBString("") & a_title == new Sybase.PowerBuilder.PBString("") & a_phone == new Sybase.PowerBuilder.PBString("") & a_work == new Sybase.PowerBuilder.PBString("") & a_mobile == new Sybase.PowerBuilder.PBString("") & a_company == new Sybase.PowerBuilder.PBString("") & a_email == new Sybase.PowerBuilder.PBString("")))
		{
			return;
		}

		// The new slot follows the last surname entry. For example, three stored names give slot
		// 4, and an empty array gives slot 1.
		l_name_ctr = PBSystemFunctions.UpperBound(this.istr_surname) + new Sybase.PowerBuilder.PBInt(1);
		l_type_code = a_name_type;
		// An empty type code skips both lookups and is stored as empty.
		if ((bool)(l_type_code != new Sybase.PowerBuilder.PBString("")))
		{
			lb_all_exists = new Sybase.PowerBuilder.PBBoolean(false);
			Sybase.PowerBuilder.IPBValue[] ldwo_select = new Sybase.PowerBuilder.IPBValue[1] {l_name_description};
			// Treats the passed value as a description. On success, with SQLCode 0, the matching
			// code replaces it.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2] {"select name_type     from sr_name_type    where type_desc = "," "},new Sybase.PowerBuilder.IPBValue[1] {l_type_code}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[1] {l_type_code},ldwo_select,new Sybase.PowerBuilder.PBDataType[1] {Sybase.PowerBuilder.PBDataType.STRING},c__traveller.GetCurrentApplication().sqlca);
			l_name_description = (Sybase.PowerBuilder.PBString) (ldwo_select[0]);
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
			{
				l_type_code = l_name_description;
				lb_all_exists = new Sybase.PowerBuilder.PBBoolean(true);
			}

			// Reached only when the description lookup failed. The value is then checked as a
			// code, and the description read back is not used further; a match leaves l_type_code
			// unchanged.
			if ((bool)(lb_all_exists == new Sybase.PowerBuilder.PBBoolean(false)))
			{
				Sybase.PowerBuilder.IPBValue[] ldwo_select2 = new Sybase.PowerBuilder.IPBValue[1] {l_name_description};
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2] {"select type_desc     from sr_name_type    where name_type = "," "},new Sybase.PowerBuilder.IPBValue[1] {l_type_code}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[1] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[1] {l_type_code},ldwo_select2,new Sybase.PowerBuilder.PBDataType[1] {Sybase.PowerBuilder.PBDataType.STRING},c__traveller.GetCurrentApplication().sqlca);
				l_name_description = (Sybase.PowerBuilder.PBString) (ldwo_select2[0]);
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)))
				{
					// Neither lookup matched, so the instance default name type is stored instead.
					l_type_code = this.istr_def_ntype;
				}

			}

		}

		// All fourteen arrays are written at the same slot so that one name's entries line up
		// across them. The name type array receives the resolved code rather than a_name_type as
		// given.
		this.istr_surname[this.istr_surname.Extend(l_name_ctr)] = a_surname;
		this.istr_given[this.istr_given.Extend(l_name_ctr)] = a_given;
		this.istr_init[this.istr_init.Extend(l_name_ctr)] = a_initials;
		this.istr_title[this.istr_title.Extend(l_name_ctr)] = a_title;
		this.istr_phone[this.istr_phone.Extend(l_name_ctr)] = a_phone;
		this.istr_work[this.istr_work.Extend(l_name_ctr)] = a_work;
		this.istr_mobile[this.istr_mobile.Extend(l_name_ctr)] = a_mobile;
		this.istr_company[this.istr_company.Extend(l_name_ctr)] = a_company;
		this.istr_email[this.istr_email.Extend(l_name_ctr)] = a_email;
		this.istr_name_type[this.istr_name_type.Extend(l_name_ctr)] = l_type_code;
		this.istr_fax[this.istr_fax.Extend(l_name_ctr)] = a_fax;
		this.il_name_id[this.il_name_id.Extend(l_name_ctr)] = a_name_id;
		this.il_name_ctr[this.il_name_ctr.Extend(l_name_ctr)] = a_name_ctr;
		this.istr_off_code[this.istr_off_code.Extend(l_name_ctr)] = a_responsible_code;
	}

}
