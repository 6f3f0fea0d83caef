/*
 * Builds a display name for a contact key by reading from one of two database layouts, chosen by
 * istr_property_sys. For "B" a single select on Infodbo.Names fills the name, title, phone, fax
 * and email fields. For "D" a cursor over personal communication rows fills the same fields; when
 * a company name came back, a second cursor over company communication rows follows, and each slot
 * keeps the first non-empty value it meets. Null fields then become empty strings, and the result
 * is the trimmed title, given name and surname joined by spaces, cut to 100 characters. All
 * queries run on proptransobj.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("nvo_search", PBGroupType.NonVisualObject, @"c:\devt\travelapp\belnenor\velsavik.pbl", null)]
public partial class c__nvo_search : PBNonVisualObject
{
	/// <summary>
	/// Takes the identity key and returns the name string; the result is never null, since every
	/// part is made non-null before joining.
	/// </summary>
	[PBFunction("of_get_pathway_phone_no", PBModifier.Default, PBFunctionType.Function)]
	public virtual PBString of_get_pathway_phone_no(PBLong a_key_id)
	{
		PBLong pbl_key = PBLong.DefaultValue;
		PBLong pbl_retcode = PBLong.DefaultValue;
		PBLong pbl_icase = PBLong.DefaultValue;
		PBString pbstr_rtnvalue = PBString.DefaultValue;
		PBString pbstr_surname = PBString.DefaultValue;
		PBString pbstr_givname = PBString.DefaultValue;
		PBString pbstr_title = PBString.DefaultValue;
		PBString pbstr_homephone = PBString.DefaultValue;
		PBString pbstr_buzphone = PBString.DefaultValue;
		PBString pbstr_mobile = PBString.DefaultValue;
		PBString pbstr_fax = PBString.DefaultValue;
		PBString pbstr_ftype = PBString.DefaultValue;
		PBString pbstr_email = PBString.DefaultValue;
		PBString pbstr_fname = PBString.DefaultValue;
		PBString pbstr_phone = PBString.DefaultValue;
		PBString pbstr_comname = PBString.DefaultValue;
		PBString pbstr_initials = PBString.DefaultValue;
		DBCursor pbdc_cur1 = null;
		DBCursor pbdc_cur2 = null;

		pbl_key = a_key_id;
		// Any value of istr_property_sys other than "B" or "D" matches no case, so no query runs
		// and the name parts keep their starting values until the null checks below.
		switch(istr_property_sys.ToFormattedString())
		{
		case "B":
			IPBValue[] sqlValues1;
			sqlValues1 = new IPBValue[]{ pbstr_surname, pbstr_givname, pbstr_title, pbstr_homephone, pbstr_buzphone, pbstr_mobile, pbstr_fax, pbstr_email };
			// The key is bound as a parameter between the two SQL fragments rather than pasted
			// into the text. SQLCode is 0 when a row is found and 100 when none is.
			PBSQL.Select((nint) PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{ "select Surname,Given_Name,Title,Phone_H,Phone_W,Phone_M,Fax,Email  " +
				"   from Infodbo.Names  " +
				"  where Name_key = ", "    " }, new IPBValue[]{ pbl_key }), new DBOutputVarInfo[]{ new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[]{ pbl_key }, sqlValues1, new PBDataType[]{ PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, this.proptransobj);
			// The select writes its results into sqlValues1, so each local is reassigned from the
			// array in select-list order.
			pbstr_surname = (PBString) sqlValues1[0];
			pbstr_givname = (PBString) sqlValues1[1];
			pbstr_title = (PBString) sqlValues1[2];
			pbstr_homephone = (PBString) sqlValues1[3];
			pbstr_buzphone = (PBString) sqlValues1[4];
			pbstr_mobile = (PBString) sqlValues1[5];
			pbstr_fax = (PBString) sqlValues1[6];
			pbstr_email = (PBString) sqlValues1[7];
			pbl_retcode = this.proptransobj.SQLCode;
			break;
		case "D":
			// Joins the identity to its person, title, company and personal communication rows;
			// the left outer joins keep the identity row even when some of these are missing, so a
			// contact with no communications yields a row with a null CommType. Descending
			// TPKCNAPCOM order puts the highest-keyed communication first, and because slots are
			// filled only while empty, that row wins for its type.
			pbdc_cur1 = new DBCursor("__DBVARPrefix_c10", new string[]{ "   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS " +
				"   FROM CNAIDTY q left outer join cnapcom b on q.tpkcnaidty = b.tfkcnaidty " +
				"   left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY " +
				"   left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT " +
				"   left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty " +
				"   left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL " +
				"   WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNAPCOM desc " +
				"   " }, new IPBValue[]{ pbl_key }, this.proptransobj);
			if(pbdc_cur1 == null)
			{
				pbdc_cur1 = new DBCursor("__DBVARPrefix_c10", new string[]{ "   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS " +
					"   FROM CNAIDTY q left outer join cnapcom b on q.tpkcnaidty = b.tfkcnaidty " +
					"   left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY " +
					"   left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT " +
					"   left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty " +
					"   left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL " +
					"   WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNAPCOM desc " +
					"   " }, new IPBValue[]{ pbl_key }, this.proptransobj);
			}
			PBSQL.Open((nint) PBSession.CurrentSession.rtthis, pbdc_cur1);
			pbl_icase = (PBLong) 0;
			pbl_retcode = (PBLong) 0;
			// Fetches until SQLCode turns nonzero: 100 at the end of the rows, negative on an
			// error; both end the loop.
			while((bool)((PBLong) pbl_retcode == 0))
			{
				IPBValue[] sqlValues2;
				sqlValues2 = new IPBValue[]{ pbstr_surname, pbstr_givname, pbstr_title, pbstr_ftype, pbstr_fname, pbstr_comname, pbstr_initials };
				PBSQL.Fetch((nint) PBSession.CurrentSession.rtthis, pbdc_cur1, new DBStatement(new DBOutputVarInfo[]{ new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[]{ PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, sqlValues2);
				pbstr_surname = (PBString) sqlValues2[0];
				pbstr_givname = (PBString) sqlValues2[1];
				pbstr_title = (PBString) sqlValues2[2];
				pbstr_ftype = (PBString) sqlValues2[3];
				pbstr_fname = (PBString) sqlValues2[4];
				pbstr_comname = (PBString) sqlValues2[5];
				pbstr_initials = (PBString) sqlValues2[6];
				pbl_retcode = this.proptransobj.SQLCode;
				// Rows whose CommType is null or empty set only the name fields. Otherwise Pos
				// tests the type for each keyword in turn, and the first keyword found picks the
				// slot: a type such as "Business Fax" contains "Business" and so lands in the
				// business phone, never the fax. Pos is case-sensitive, so "home" matches nothing.
				if((bool)((PBLong) pbl_retcode == 0) && !((bool) PBSystemFunctions.IsNull((PBAny) pbstr_ftype) || pbstr_ftype.ToFormattedString() == ""))
				{
					if((bool)((PBLong) PBSystemFunctions.Pos(pbstr_ftype, new PBString("Home")) != 0))
					{
						// Only an empty slot is filled, so a value already taken from an earlier
						// row is kept.
						if((bool) PBSystemFunctions.IsNull((PBAny) pbstr_homephone) || pbstr_homephone.ToFormattedString() == "")
						{
							pbstr_homephone = (PBString) pbstr_fname;
						}
					}
					else if((bool)((PBLong) PBSystemFunctions.Pos(pbstr_ftype, new PBString("Business")) != 0))
					{
						if((bool) PBSystemFunctions.IsNull((PBAny) pbstr_buzphone) || pbstr_buzphone.ToFormattedString() == "")
						{
							pbstr_buzphone = (PBString) pbstr_fname;
						}
					}
					else if((bool)((PBLong) PBSystemFunctions.Pos(pbstr_ftype, new PBString("Fax")) != 0))
					{
						if((bool) PBSystemFunctions.IsNull((PBAny) pbstr_fax) || pbstr_fax.ToFormattedString() == "")
						{
							pbstr_fax = (PBString) pbstr_fname;
						}
					}
					else if((bool)((PBLong) PBSystemFunctions.Pos(pbstr_ftype, new PBString("Mobile")) != 0))
					{
						if((bool) PBSystemFunctions.IsNull((PBAny) pbstr_mobile) || pbstr_mobile.ToFormattedString() == "")
						{
							pbstr_mobile = (PBString) pbstr_fname;
						}
					}
					else if((bool)((PBLong) PBSystemFunctions.Pos(pbstr_ftype, new PBString("E-mail")) != 0))
					{
						if((bool) PBSystemFunctions.IsNull((PBAny) pbstr_email) || pbstr_email.ToFormattedString() == "")
						{
							pbstr_email = (PBString) pbstr_fname;
						}
					}
				}
			}
			// The first cursor is closed before the second is opened; the second loop reuses the
			// same local variables.
			PBSQL.Close((nint) PBSession.CurrentSession.rtthis, (DBDeclaration) (object) pbdc_cur1);
			// The company cursor runs only when the first loop left a company name that is not an
			// empty string.
			if((bool)(pbstr_comname != new PBString("")))
			{
				// Same query shape as the first cursor but joined to cnaccom and ordered by
				// TPKCNACCOM descending; since slots are filled only while empty, these rows
				// supply only what the personal rows left blank.
				pbdc_cur2 = new DBCursor("__DBVARPrefix_c11", new string[]{ "   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS " +
					"   FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty = b.tfkcnaidty " +
					"   left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY " +
					"   left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT " +
					"   left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty " +
					"   left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL " +
					"   WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNACCOM desc " +
					"   " }, new IPBValue[]{ pbl_key }, this.proptransobj);
				if(pbdc_cur2 == null)
				{
					pbdc_cur2 = new DBCursor("__DBVARPrefix_c11", new string[]{ "   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS " +
						"   FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty = b.tfkcnaidty " +
						"   left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY " +
						"   left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT " +
						"   left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty " +
						"   left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL " +
						"   WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNACCOM desc " +
						"   " }, new IPBValue[]{ pbl_key }, this.proptransobj);
				}
				PBSQL.Open((nint) PBSession.CurrentSession.rtthis, pbdc_cur2);
				pbl_icase = (PBLong) 0;
				pbl_retcode = (PBLong) 0;
				// Same stop rule and slot rules as the first loop.
				while((bool)((PBLong) pbl_retcode == 0))
				{
					IPBValue[] sqlValues3;
					sqlValues3 = new IPBValue[]{ pbstr_surname, pbstr_givname, pbstr_title, pbstr_ftype, pbstr_fname, pbstr_comname, pbstr_initials };
					PBSQL.Fetch((nint) PBSession.CurrentSession.rtthis, pbdc_cur2, new DBStatement(new DBOutputVarInfo[]{ new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[]{ PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, sqlValues3);
					pbstr_surname = (PBString) sqlValues3[0];
					pbstr_givname = (PBString) sqlValues3[1];
					pbstr_title = (PBString) sqlValues3[2];
					pbstr_ftype = (PBString) sqlValues3[3];
					pbstr_fname = (PBString) sqlValues3[4];
					pbstr_comname = (PBString) sqlValues3[5];
					pbstr_initials = (PBString) sqlValues3[6];
					pbl_retcode = this.proptransobj.SQLCode;
					if((bool)((PBLong) pbl_retcode == 0) && !((bool) PBSystemFunctions.IsNull((PBAny) pbstr_ftype) || pbstr_ftype.ToFormattedString() == ""))
					{
						if((bool)((PBLong) PBSystemFunctions.Pos(pbstr_ftype, new PBString("Home")) != 0))
						{
							// A value already set by the personal cursor is never replaced here.
							if((bool) PBSystemFunctions.IsNull((PBAny) pbstr_homephone) || pbstr_homephone.ToFormattedString() == "")
							{
								pbstr_homephone = (PBString) pbstr_fname;
							}
						}
						else if((bool)((PBLong) PBSystemFunctions.Pos(pbstr_ftype, new PBString("Business")) != 0))
						{
							if((bool) PBSystemFunctions.IsNull((PBAny) pbstr_buzphone) || pbstr_buzphone.ToFormattedString() == "")
							{
								pbstr_buzphone = (PBString) pbstr_fname;
							}
						}
						else if((bool)((PBLong) PBSystemFunctions.Pos(pbstr_ftype, new PBString("Fax")) != 0))
						{
							if((bool) PBSystemFunctions.IsNull((PBAny) pbstr_fax) || pbstr_fax.ToFormattedString() == "")
							{
								pbstr_fax = (PBString) pbstr_fname;
							}
						}
						else if((bool)((PBLong) PBSystemFunctions.Pos(pbstr_ftype, new PBString("Mobile")) != 0))
						{
							if((bool) PBSystemFunctions.IsNull((PBAny) pbstr_mobile) || pbstr_mobile.ToFormattedString() == "")
							{
								pbstr_mobile = (PBString) pbstr_fname;
							}
						}
						else if((bool)((PBLong) PBSystemFunctions.Pos(pbstr_ftype, new PBString("E-mail")) != 0))
						{
							if((bool) PBSystemFunctions.IsNull((PBAny) pbstr_email) || pbstr_email.ToFormattedString() == "")
							{
								pbstr_email = (PBString) pbstr_fname;
							}
						}
					}
				}
				// Closes the company cursor; the name fields now hold values from its last fetched
				// row.
				PBSQL.Close((nint) PBSession.CurrentSession.rtthis, (DBDeclaration) (object) pbdc_cur2);
			}
			break;
		}
		// In PowerBuilder a null joined to a string makes the whole result null, so the parts are
		// set to empty strings first; only surname and given name are also trimmed.
		if((bool) PBSystemFunctions.IsNull((PBAny) pbstr_surname))
		{
			pbstr_surname = new PBString("");
		}
		else
		{
			pbstr_surname = PBSystemFunctions.Trim(pbstr_surname);
		}
		if((bool) PBSystemFunctions.IsNull((PBAny) pbstr_givname))
		{
			pbstr_givname = new PBString("");
		}
		else
		{
			pbstr_givname = PBSystemFunctions.Trim(pbstr_givname);
		}
		if((bool) PBSystemFunctions.IsNull((PBAny) pbstr_homephone))
		{
			pbstr_homephone = new PBString("");
		}
		if((bool) PBSystemFunctions.IsNull((PBAny) pbstr_buzphone))
		{
			pbstr_buzphone = new PBString("");
		}
		if((bool) PBSystemFunctions.IsNull((PBAny) pbstr_mobile))
		{
			pbstr_mobile = new PBString("");
		}
		if((bool) PBSystemFunctions.IsNull((PBAny) pbstr_comname))
		{
			pbstr_comname = new PBString("");
		}
		if((bool) PBSystemFunctions.IsNull((PBAny) pbstr_fax))
		{
			pbstr_fax = new PBString("");
		}
		if((bool) PBSystemFunctions.IsNull((PBAny) pbstr_email))
		{
			pbstr_email = new PBString("");
		}
		if((bool) PBSystemFunctions.IsNull((PBAny) pbstr_title))
		{
			pbstr_title = new PBString("");
		}
		pbstr_rtnvalue = new PBString("");
		// Trim only strips the ends: with no title, " Ann Lee" becomes "Ann Lee", but with an
		// empty given name "Mr  Lee" keeps its inner double space.
		pbstr_phone = PBSystemFunctions.Trim((PBString) (pbstr_title + new PBString(" ") + pbstr_givname + new PBString(" ") + pbstr_surname));
		pbstr_rtnvalue += pbstr_phone;
		pbl_retcode = PBSystemFunctions.Len(pbstr_rtnvalue);
		// Len counts characters; a 130-character name is cut by Mid to its first 100, while one of
		// exactly 100 is returned whole.
		if ((bool)((PBLong) pbl_retcode > 100))
			pbstr_rtnvalue = PBSystemFunctions.Mid(pbstr_rtnvalue, (PBLong) 1, (PBLong) 100);
		return pbstr_rtnvalue;
	}
}
