/*
 * Looks up name records whose upper-cased company name matches the upper-cased search text
 * istr_part1, using LIKE when ib_like1 is true and equality otherwise. It appends one
 * search_details entry per match to ist_search_list.search_dets. The work runs in two passes. A
 * dynamic cursor first collects every matching name_id into candidate_nos and is closed, then a
 * separate single-row select per id reads the name and phone columns. Each entry carries the id as
 * text, the result type "Name" and a description of at most 100 characters built from the company
 * name, title, given names and surname.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;
using traveller = c__traveller;
using search_details = c__search_details;

[PBGroup("nvo_search", PBGroupType.Object, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public partial class c__nvo_search : PBNonVisualObject
{
    [PBFunction("of_get_company_names", modifier=PBModifier.None, functionType=PBFunctionType.PBInstanceSub)]
    public virtual void of_get_company_names()
    {
        PBLong i;
        PBLong j;
        PBLong k;
        PBLong cnt;
        PBLong sqlCode;
        PBUnboundedLongArray candidate_nos;
        PBLong candidate_no;
        PBString key_part1;
        PBString key_part2;
        PBString title;
        PBString key_type;
        PBString surname;
        PBString given_names;
        PBString telephone;
        PBString work_phone;
        PBString mobile;
        PBString company_name;
        PBString sql_text;
        search_details lstr_search;
        DBCursor c1;
        IPBValue[] fetch_values;
        IPBValue[] select_values;
        DBStatement select_statement;
        i = new PBLong(0);
        j = new PBLong(0);
        k = new PBLong(0);
        cnt = new PBLong(0);
        sqlCode = new PBLong(0);
        candidate_nos = new PBUnboundedLongArray();
        candidate_no = new PBLong(0);
        key_part1 = new PBString("");
        key_part2 = new PBString("");
        title = new PBString("");
        key_type = new PBString("Name");
        surname = new PBString("");
        given_names = new PBString("");
        telephone = new PBString("");
        work_phone = new PBString("");
        mobile = new PBString("");
        company_name = new PBString("");
        sql_text = new PBString("");
        lstr_search = (search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(search_details));
        c1 = null;
        key_type = new PBString("Name");
        // Only the WHERE operator differs between the two branches; the single ? placeholder is
        // bound when the cursor is opened below.
        sql_text = new PBString("select name_id ") + new PBString(" from sr_new_name ");
        if((bool)(ib_like1 == new PBBoolean(true)))
        {
            sql_text = sql_text + new PBString(" where (upper(company_name)) like ? ");
        }
        else
        {
            sql_text = sql_text + new PBString(" where (upper(company_name))  = ? ");
        }
        c1 = new DBCursor("__DBVARPrefix_my_cursor", traveller.GetCurrentApplication().sqlsa);
        // The statement is prepared into sqlsa on sqlca before the cursor is opened, because the
        // cursor is declared against that same sqlsa.
        PBSQL.Prepare(PBSession.CurrentSession.rtthis, traveller.GetCurrentApplication().sqlsa, sql_text.Value, traveller.GetCurrentApplication().sqlca);
        if(c1 == null)
        {
            c1 = new DBCursor("__DBVARPrefix_my_cursor", traveller.GetCurrentApplication().sqlsa);
        }
        // Binds Upper(istr_part1) to the placeholder, so both sides of the comparison are upper
        // case and the match ignores letter case.
        PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, c1, new DBStatement("__DBVARPrefix_my_cursor"), new IPBValue[]{PBSystemFunctions.Upper(istr_part1)});
        i = new PBInt(0);
        k = new PBInt(0);
        // i holds the SQLCode of the last fetch; the loop stops at the first non-zero code,
        // whether that means no more rows or a failed fetch, and k counts the rows kept.
        while((bool)(i == new PBInt(0)))
        {
            fetch_values = new IPBValue[]{candidate_no};
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.LONG}, fetch_values);
            candidate_no = (PBLong)fetch_values[0];
            i = traveller.GetCurrentApplication().sqlca.SQLCode;
            if((bool)(i == new PBInt(0)))
            {
                k += new PBInt(1);
                // Extend grows the array to k, so the ids land at positions 1..k in fetch order.
                candidate_nos[candidate_nos.Extend((int)(k))] = candidate_no;
            }
        }
        // From here on only candidate_nos is used; the cursor is not needed for the second pass.
        PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
        cnt = PBSystemFunctions.UpperBound(candidate_nos);
        k = new PBInt(0);
        // k runs 1..cnt because it is incremented before indexing; with no matches cnt is 0 and
        // nothing is appended.
        while((bool)(k < cnt))
        {
            k += new PBInt(1);
            candidate_no = (PBLong)candidate_nos[k];
            select_values = new IPBValue[]{surname, 
            given_names, 
            title, 
            telephone, 
            work_phone, 
            mobile, 
            company_name};
            // The id is placed between the two SQL fragments as a bind value, and the seven output
            // slots match the seven selected columns in order.
            select_statement = new DBStatement(new DBStatement(new string[]{"select surname,given_names,pref_title,telephone,work_phone,mobile_no,company_name     from sr_new_name    where name_id = ", " "}, new IPBValue[]{candidate_no}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), 
            new DBOutputVarInfo(false), 
            new DBOutputVarInfo(false), 
            new DBOutputVarInfo(false), 
            new DBOutputVarInfo(false), 
            new DBOutputVarInfo(false), 
            new DBOutputVarInfo(false)});
            PBSQL.Select(PBSession.CurrentSession.rtthis, select_statement, new IPBValue[]{candidate_no}, select_values, new PBDataType[]{PBDataType.CHAR, 
            PBDataType.CHAR, 
            PBDataType.CHAR, 
            PBDataType.CHAR, 
            PBDataType.CHAR, 
            PBDataType.CHAR, 
            PBDataType.CHAR}, traveller.GetCurrentApplication().sqlca);
            surname = (PBString)select_values[0];
            given_names = (PBString)select_values[1];
            title = (PBString)select_values[2];
            telephone = (PBString)select_values[3];
            work_phone = (PBString)select_values[4];
            mobile = (PBString)select_values[5];
            company_name = (PBString)select_values[6];
            sqlCode = traveller.GetCurrentApplication().sqlca.SQLCode;
            // Any non-zero code, including a missing row, ends the method at once; entries already
            // appended stay and the remaining ids are skipped.
            if((bool)(sqlCode != new PBInt(0)))
            {
                return;
            }
            // Nulls become empty strings so that the concatenations below do not produce null.
            if((bool)PBSystemFunctions.IsNull(surname))
            {
                surname = new PBString("");
            }
            if((bool)PBSystemFunctions.IsNull(given_names))
            {
                given_names = new PBString("");
            }
            if((bool)PBSystemFunctions.IsNull(title))
            {
                title = new PBString("");
            }
            if((bool)PBSystemFunctions.IsNull(telephone))
            {
                telephone = new PBString("");
            }
            if((bool)PBSystemFunctions.IsNull(work_phone))
            {
                work_phone = new PBString("");
            }
            if((bool)PBSystemFunctions.IsNull(mobile))
            {
                mobile = new PBString("");
            }
            if((bool)PBSystemFunctions.IsNull(company_name))
            {
                company_name = new PBString("");
            }
            lstr_search.key_id = PBSystemFunctions.String((PBAny)candidate_no);
            lstr_search.result_type = key_type;
            // The trailing space separates the company from the person part, and it is added only
            // when a company name exists.
            if((bool)(company_name != new PBString("")))
            {
                key_part1 = company_name + new PBString(" ");
            }
            else
            {
                key_part1 = new PBString("");
            }
            // Trim strips only the outer spaces, so a missing middle part leaves an inner gap:
            // title "Mr", given names "" and surname "Smith" give "Mr  Smith" with two spaces, and
            // all three empty give "".
            key_part2 = PBSystemFunctions.Trim(title + new PBString(" ") + given_names + new PBString(" ") + surname);
            key_part1 += key_part2;
            sqlCode = PBSystemFunctions.Len(key_part1);
            // sqlCode is reused here to hold the length; a 120-character key is cut to its first
            // 100 characters by Mid starting at position 1.
            if((bool)(sqlCode > new PBInt(100)))
            {
                key_part1 = ((PBString)(PBSystemFunctions.Mid(key_part1, new PBInt(1), new PBInt(100))));
            }
            lstr_search.description = key_part1;
            // New entries go after the current last one, so entries from earlier calls are kept.
            j = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
            j++;
            // A clone is stored because lstr_search is the same object, reassigned on every
            // iteration.
            ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)(j))] = ((search_details)PBSystemFunctions.PBClone((PBPowerObject)lstr_search));
        }
    }
}
