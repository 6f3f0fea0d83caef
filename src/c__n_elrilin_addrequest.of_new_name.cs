/*
 * Creates or reuses a row in sr_new_name for a set of person details and returns the name_id the
 * caller should use. When a_name_id is zero it looks for a match in up to three steps:
 * f_rs_chk_name_all, then surname, given names and counter, then the rows owned by a_officer. Only
 * where none of these matches does it insert a new row under an id from f_rs_set_name_no. When
 * a_name_id is non-zero it reads that row; a changed surname or given name sends the details back
 * through the match-or-insert steps, while changes to the other contact fields are audited through
 * f_rs_write_audit_entry and written back. All SQL runs on the application's sqlca transaction,
 * whose SQLCode is read after each statement; counter and owner updates commit or roll back at
 * once, while insert and detail-update failures only clear the object's ib_db_save field.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;
using System.ComponentModel;
using System.Windows.Forms;

public partial class c__n_elrilin_addrequest : PBNonVisualObject
{
   /// <returns>Long</returns>
   [PBFunction("of_new_name", PBModifier.PUBLIC, PBFunctionType.PBFunction)]
   PBLong of_new_name(PBLong a_name_id, PBString a_surname, PBString a_given, PBString a_initials, PBString a_title, PBString a_phone, PBString a_work, PBString a_mobile, PBString a_fax, PBString a_email, PBString a_company, PBLong a_name_ctr, PBString a_officer)
   {
      // Create or update a name in the sr_new_name table
      //
      // Arguments :-
      // a_name_id = number denoting an existing sr_new_name row.
      //             Zero denotes a CREATE operation
      // a_surname = text name to be stored in the surname field
      // a_given = text name to be stored in the given field
      // a_initials = initial text to be stored in the initials field
      // a_title = honourific text to be stored in the title field
      // a_phone = phone number to be stored in the phone field
      // a_work = work phone number to be stored in the work field
      // a_mobile = mobile phone number to be stored in the mobile field
      // a_fax = fax number to be stored in the fax field
      // a_email = email address to be stored in the email field
      // a_company = company name to be stored in the company field
      // a_name_ctr = counter stored in the name_ctr field of the name
      //              0 = do not set the counter
      //             >0 = store the counter where the name has none yet
      // a_officer = responsible code stored in the sr_new_name table
      //
      // Returns :-
      // positive number : the name number used
      // otherwise : no name number could be obtained

      PBLong ref_no = PBLong.DefaultValue;
      // chk_name_id and the db_ strings receive columns read from sr_new_name. The sle_ strings
      // are working copies of the arguments, which later steps may normalise or overwrite before
      // they are written.
      PBLong chk_name_id = PBLong.DefaultValue;
      PBLong name_no = PBLong.DefaultValue;
      PBLong name_ctr = PBLong.DefaultValue;
      PBLong ctr = PBLong.DefaultValue;
      PBString sle_surname_text = PBString.DefaultValue;
      PBString sle_given_text = PBString.DefaultValue;
      PBString sle_initials_text = PBString.DefaultValue;
      PBString sle_pref_title_text = PBString.DefaultValue;
      PBString sle_telephone_text = PBString.DefaultValue;
      PBString sle_work_phone_text = PBString.DefaultValue;
      PBString sle_mobile_no_text = PBString.DefaultValue;
      PBString sle_fax_no_text = PBString.DefaultValue;
      PBString sle_email_address_text = PBString.DefaultValue;
      PBString sle_company_name_text = PBString.DefaultValue;
      PBString db_surname_text = PBString.DefaultValue;
      PBString db_given_text = PBString.DefaultValue;
      PBString db_initials_text = PBString.DefaultValue;
      PBString db_pref_title_text = PBString.DefaultValue;
      PBString db_telephone_text = PBString.DefaultValue;
      PBString db_work_phone_text = PBString.DefaultValue;
      PBString db_mobile_no_text = PBString.DefaultValue;
      PBString db_fax_no_text = PBString.DefaultValue;
      PBString db_email_address_text = PBString.DefaultValue;
      PBString db_company_name_text = PBString.DefaultValue;
      PBString db_responsible = PBString.DefaultValue;
      // The l_ strings carry the arguments for each audit entry written in the detail-merge
      // branch.
      PBString l_uid = PBString.DefaultValue;
      PBString l_fn = PBString.DefaultValue;
      PBString l_recv = PBString.DefaultValue;
      PBString l_item = PBString.DefaultValue;
      PBString l_itemno = PBString.DefaultValue;
      PBString l_item_from = PBString.DefaultValue;
      PBString l_item_to = PBString.DefaultValue;
      PBString l_cbox = PBString.DefaultValue;
      // b_update becomes true once any detail field differs from the stored row, and it alone
      // decides whether that row is rewritten.
      PBBoolean b_update = PBBoolean.DefaultValue;
      // Both cursors run on the application's sqlca and are opened and closed within the branch
      // that creates them.
      DBCursor c_name_id = null;
      DBCursor c_chk = null;
      IPBValue[] fetch_values;
      IPBValue[] select_values;
      IPBValue[] sql_values;
      // name_no starts as the caller's id. It is replaced whenever a matching or newly allocated
      // id is chosen, and it is the value returned.
      name_no = a_name_id;
      sle_surname_text = a_surname;
      sle_given_text = a_given;
      sle_initials_text = a_initials;
      sle_pref_title_text = a_title;
      sle_telephone_text = a_phone;
      sle_work_phone_text = a_work;
      sle_mobile_no_text = a_mobile;
      sle_fax_no_text = a_fax;
      sle_email_address_text = a_email;
      sle_company_name_text = a_company;
      name_ctr = a_name_ctr;
      // Zero selects the find-or-create path. Any other value, negative ones included, is read as
      // an existing name_id.
      if (name_no == 0)
      {
         // Look for an existing name matching the details of the new name
         ref_no = c__f_rs_chk_name_all.f_rs_chk_name_all(sle_surname_text, sle_given_text, sle_initials_text, sle_pref_title_text, sle_telephone_text, sle_work_phone_text, sle_mobile_no_text, sle_fax_no_text, sle_email_address_text, sle_company_name_text);
         // Second lookup, run only when the first found nothing and the caller supplied a counter.
         // It matches surname and given names in upper case, together with an exact name_ctr.
         if (ref_no == 0 && name_ctr > 0)
         {
            // The SQL fragments alternate with the three bound values: surname, given names, then
            // counter. Changing the fragment list means changing the value list in step with it.
            c_name_id = new DBCursor(@"__DBVARPrefix_c1", new string[] {
                @"select name_id from sr_new_name    where upper (surname)= upper (",
                @")and upper (given_names)= upper (",
                @")and name_ctr = ",
                @"    order by name_id desc "
            }, new IPBValue[] {
                sle_surname_text,
                sle_given_text,
                name_ctr
            }, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(PBSession.CurrentSession.rtthis, c_name_id);
            fetch_values = new IPBValue[] { ref_no };
            // Only one fetch is made, so with the descending order this takes the highest name_id
            // among the matching rows.
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_name_id, new DBStatement(new DBOutputVarInfo[] {
                new DBOutputVarInfo( false )
            }, DBFetchDirection.NEXT), new PBDataType[] {
                ( PBDataType ) (DataType.INTEGER)
            }, fetch_values);
            // The fetch writes into the fetch_values array, so the result has to be copied back
            // out into ref_no.
            ref_no = (PBLong)fetch_values[0];
            PBSQL.Close(PBSession.CurrentSession.rtthis, c_name_id);
         }

         // Third lookup, run only when nothing has matched so far and a_officer is neither null
         // nor empty. It scans every row whose responsible_code equals a_officer.
         if (ref_no == 0 && !(PBSystemFunctions.IsNull(a_officer) || a_officer == ""))
         {
            // Null arguments become empty strings so they compare equal to null columns, which are
            // normalised the same way below. These changed values also go into the insert if no
            // row matches. Initials and title stay as given because the scan does not compare
            // them.
            if (PBSystemFunctions.IsNull(sle_surname_text))
            {
               sle_surname_text = "";
            }

            if (PBSystemFunctions.IsNull(sle_given_text))
            {
               sle_given_text = "";
            }

            if (PBSystemFunctions.IsNull(sle_telephone_text))
            {
               sle_telephone_text = "";
            }

            if (PBSystemFunctions.IsNull(sle_work_phone_text))
            {
               sle_work_phone_text = "";
            }

            if (PBSystemFunctions.IsNull(sle_mobile_no_text))
            {
               sle_mobile_no_text = "";
            }

            if (PBSystemFunctions.IsNull(sle_fax_no_text))
            {
               sle_fax_no_text = "";
            }

            if (PBSystemFunctions.IsNull(sle_email_address_text))
            {
               sle_email_address_text = "";
            }

            if (PBSystemFunctions.IsNull(sle_company_name_text))
            {
               sle_company_name_text = "";
            }

            // The ten selected columns fix the order of the fetch array and of the type list
            // below.
            c_chk = new DBCursor(@"__DBVARPrefix_c2", new string[] {
                @"select name_id,surname,given_names,telephone,work_phone,mobile_no,fax_no,email_address,company_name,responsible_code    from sr_new_name where responsible_code = ",
                @" "
            }, new IPBValue[] {
                a_officer
            }, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(PBSession.CurrentSession.rtthis, c_chk);
            // The loop runs until a match breaks out or a fetch leaves SQLCode non-zero, which
            // means no more rows or an error. A row is compared only when its own fetch returned
            // zero.
            do
            {
               // The array is rebuilt from the current variables before each fetch. Its ten
               // entries must follow the column order of the select.
               fetch_values = new IPBValue[] {
                   chk_name_id,
                   db_surname_text,
                   db_given_text,
                   db_telephone_text,
                   db_work_phone_text,
                   db_mobile_no_text,
                   db_fax_no_text,
                   db_email_address_text,
                   db_company_name_text,
                   db_responsible
               };
               PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_chk, new DBStatement(new DBOutputVarInfo[] {
                   new DBOutputVarInfo( false ),
                   new DBOutputVarInfo( false ),
                   new DBOutputVarInfo( false ),
                   new DBOutputVarInfo( false ),
                   new DBOutputVarInfo( false ),
                   new DBOutputVarInfo( false ),
                   new DBOutputVarInfo( false ),
                   new DBOutputVarInfo( false ),
                   new DBOutputVarInfo( false ),
                   new DBOutputVarInfo( false )
               }, DBFetchDirection.NEXT), new PBDataType[] {
                   ( PBDataType ) (DataType.INTEGER),
                   ( PBDataType ) (DataType.CHARACTER),
                   ( PBDataType ) (DataType.CHARACTER),
                   ( PBDataType ) (DataType.CHARACTER),
                   ( PBDataType ) (DataType.CHARACTER),
                   ( PBDataType ) (DataType.CHARACTER),
                   ( PBDataType ) (DataType.CHARACTER),
                   ( PBDataType ) (DataType.CHARACTER),
                   ( PBDataType ) (DataType.CHARACTER),
                   ( PBDataType ) (DataType.CHARACTER)
               }, fetch_values);
               // Values are copied back in select order: the id first, then nine strings ending
               // with the responsible code.
               chk_name_id = (PBLong)fetch_values[0];
               db_surname_text = (PBString)fetch_values[1];
               db_given_text = (PBString)fetch_values[2];
               db_telephone_text = (PBString)fetch_values[3];
               db_work_phone_text = (PBString)fetch_values[4];
               db_mobile_no_text = (PBString)fetch_values[5];
               db_fax_no_text = (PBString)fetch_values[6];
               db_email_address_text = (PBString)fetch_values[7];
               db_company_name_text = (PBString)fetch_values[8];
               db_responsible = (PBString)fetch_values[9];
               if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
               {
                  // Stored nulls become empty strings to match the normalised arguments.
                  if (PBSystemFunctions.IsNull(db_surname_text))
                  {
                     db_surname_text = "";
                  }

                  if (PBSystemFunctions.IsNull(db_given_text))
                  {
                     db_given_text = "";
                  }

                  if (PBSystemFunctions.IsNull(db_telephone_text))
                  {
                     db_telephone_text = "";
                  }

                  if (PBSystemFunctions.IsNull(db_work_phone_text))
                  {
                     db_work_phone_text = "";
                  }

                  if (PBSystemFunctions.IsNull(db_mobile_no_text))
                  {
                     db_mobile_no_text = "";
                  }

                  if (PBSystemFunctions.IsNull(db_fax_no_text))
                  {
                     db_fax_no_text = "";
                  }

                  if (PBSystemFunctions.IsNull(db_email_address_text))
                  {
                     db_email_address_text = "";
                  }

                  if (PBSystemFunctions.IsNull(db_company_name_text))
                  {
                     db_company_name_text = "";
                  }

                  if (PBSystemFunctions.IsNull(db_responsible))
                  {
                     db_responsible = "";
                  }

                  // Name matches on surname, given names and all contact details
                  if (db_surname_text == sle_surname_text && db_given_text == sle_given_text && db_telephone_text == sle_telephone_text && db_work_phone_text == sle_work_phone_text && db_mobile_no_text == sle_mobile_no_text && db_fax_no_text == sle_fax_no_text && db_email_address_text == sle_email_address_text && db_company_name_text == sle_company_name_text)
                  {
                     // The first matching row in cursor order wins. Unlike the upper-case test of
                     // the second lookup, this comparison is exact and case-sensitive, and it
                     // ignores initials and title. db_responsible keeps that row's responsible
                     // code for the owner check below.
                     ref_no = chk_name_id;
                     break;
                  }
               }
            }
            while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0));
            // The cursor is closed on both exits, after a match or after the last fetch.
            PBSQL.Close(PBSession.CurrentSession.rtthis, c_chk);
         }

         // A positive id from any lookup reuses that row. Zero or a negative value falls through
         // to allocating a new id and inserting.
         if (ref_no > 0)
         {
            name_no = ref_no;
            select_values = new IPBValue[] { ctr };
            // Reads the matched row's current counter. ctr is used only to decide whether a
            // counter may be written.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select name_ctr     from sr_new_name    where name_id = ", @" " }, new IPBValue[] { name_no }), new DBOutputVarInfo[] { new DBOutputVarInfo( false ) }), new IPBValue[] { name_no }, select_values, new PBDataType[] { ( PBDataType ) (DataType.INTEGER) }, c__traveller.GetCurrentApplication().sqlca);
            ctr = (PBLong)select_values[0];
            // A null counter is treated as no counter.
            if (PBSystemFunctions.IsNull(ctr))
            {
               ctr = 0;
            }

            // The counter is written only where the row has none and the caller gave one. For
            // example, a stored null with a_name_ctr 7 gives ctr 0, so name_ctr becomes 7; a
            // stored 3 with a_name_ctr 7 keeps 3.
            if (ctr == 0 && a_name_ctr > 0)
            {
               // With AutoCommit off, the explicit commit or rollback that follows decides the
               // update's outcome.
               c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
               sql_values = new IPBValue[] { a_name_ctr, name_no };
               PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { @"update sr_new_name    set name_ctr = ", @"    where name_id = ", @" " }, sql_values), sql_values, c__traveller.GetCurrentApplication().sqlca);
               // SQLCode zero means the update succeeded and is committed. Any other code rolls it
               // back, and the method still goes on.
               if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
               {
                  PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
               }
               else
               {
                  PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
               }
            }

            // The owner becomes a_officer when one is given and differs from db_responsible.
            // db_responsible was read from the row only when the officer scan made the match, and
            // that scan chose rows by responsible_code = a_officer. After the other lookups it
            // keeps its initial value.
            if (!(PBSystemFunctions.IsNull(a_officer) || a_officer == "") && a_officer != db_responsible)
            {
               // The owner update is committed or rolled back on its own, apart from the counter
               // update above.
               c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
               sql_values = new IPBValue[] { a_officer, name_no };
               PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { @"update sr_new_name    set responsible_code = ", @"    where name_id = ", @" " }, sql_values), sql_values, c__traveller.GetCurrentApplication().sqlca);
               if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
               {
                  PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
               }
               else
               {
                  PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
               }
            }
         }
         else
         {
            // Allocates a fresh id. A result of zero or less skips the insert and is returned as
            // it is, which the caller reads as no name number.
            name_no = c__f_rs_set_name_no.f_rs_set_name_no();
            if (name_no > 0)
            {
               // Values are bound in the insert's column order: the id, the ten detail strings in
               // argument order, then the counter. name_ctr is stored as given, so zero is written
               // when the caller passed zero.
               sql_values = new IPBValue[] {
                   name_no,
                   sle_surname_text,
                   sle_given_text,
                   sle_initials_text,
                   sle_pref_title_text,
                   sle_telephone_text,
                   sle_work_phone_text,
                   sle_mobile_no_text,
                   sle_fax_no_text,
                   sle_email_address_text,
                   sle_company_name_text,
                   name_ctr
               };
               // The fragment list places a comma between each pair of the twelve bound values.
               PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { @"insert INTO sr_new_name (name_id,surname,given_names,initials,pref_title,telephone,   work_phone,mobile_no,fax_no,email_address,company_name,name_ctr)   VALUES (", ",", ",", ",", ",", ",", ",", ",   ", ",", ",", ",", ",", ")" }, sql_values), sql_values, c__traveller.GetCurrentApplication().sqlca);
               // The insert is not committed here. A failure only clears ib_db_save, and name_no
               // is still returned.
               if (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)
               {
                  ib_db_save = false;
               }
            }
         }
      }
      else
      {
         // Existing-id path: reads every detail column and the counter of the given row.
         select_values = new IPBValue[] {
            db_surname_text,
            db_given_text,
            db_initials_text,
            db_pref_title_text,
            db_telephone_text,
            db_work_phone_text,
            db_mobile_no_text,
            db_fax_no_text,
            db_email_address_text,
            db_company_name_text,
            ctr
         };
         // The eleven output variables must line up with the eleven selected columns and with the
         // type list of ten CHARACTER and one INTEGER.
         PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select surname,given_names,initials,pref_title,telephone,work_phone,mobile_no,fax_no,   email_address,company_name,name_ctr     from sr_new_name    where name_id = ", @" " }, new IPBValue[] { name_no }), new DBOutputVarInfo[] {
            new DBOutputVarInfo( false ),
            new DBOutputVarInfo( false ),
            new DBOutputVarInfo( false ),
            new DBOutputVarInfo( false ),
            new DBOutputVarInfo( false ),
            new DBOutputVarInfo( false ),
            new DBOutputVarInfo( false ),
            new DBOutputVarInfo( false ),
            new DBOutputVarInfo( false ),
            new DBOutputVarInfo( false ),
            new DBOutputVarInfo( false )
         }), new IPBValue[] { name_no }, select_values, new PBDataType[] {
            ( PBDataType ) (DataType.CHARACTER),
            ( PBDataType ) (DataType.CHARACTER),
            ( PBDataType ) (DataType.CHARACTER),
            ( PBDataType ) (DataType.CHARACTER),
            ( PBDataType ) (DataType.CHARACTER),
            ( PBDataType ) (DataType.CHARACTER),
            ( PBDataType ) (DataType.CHARACTER),
            ( PBDataType ) (DataType.CHARACTER),
            ( PBDataType ) (DataType.CHARACTER),
            ( PBDataType ) (DataType.CHARACTER),
            ( PBDataType ) (DataType.INTEGER)
         }, c__traveller.GetCurrentApplication().sqlca);
         // Values are copied back in select order, with the counter last.
         db_surname_text = (PBString)select_values[0];
         db_given_text = (PBString)select_values[1];
         db_initials_text = (PBString)select_values[2];
         db_pref_title_text = (PBString)select_values[3];
         db_telephone_text = (PBString)select_values[4];
         db_work_phone_text = (PBString)select_values[5];
         db_mobile_no_text = (PBString)select_values[6];
         db_fax_no_text = (PBString)select_values[7];
         db_email_address_text = (PBString)select_values[8];
         db_company_name_text = (PBString)select_values[9];
         ctr = (PBLong)select_values[10];
         // Stored nulls become empty strings, so the comparisons and fallbacks below treat them as
         // blank values.
         if (PBSystemFunctions.IsNull(db_surname_text))
         {
            db_surname_text = "";
         }

         if (PBSystemFunctions.IsNull(db_given_text))
         {
            db_given_text = "";
         }

         if (PBSystemFunctions.IsNull(db_initials_text))
         {
            db_initials_text = "";
         }

         if (PBSystemFunctions.IsNull(db_pref_title_text))
         {
            db_pref_title_text = "";
         }

         if (PBSystemFunctions.IsNull(db_telephone_text))
         {
            db_telephone_text = "";
         }

         if (PBSystemFunctions.IsNull(db_work_phone_text))
         {
            db_work_phone_text = "";
         }

         if (PBSystemFunctions.IsNull(db_mobile_no_text))
         {
            db_mobile_no_text = "";
         }

         if (PBSystemFunctions.IsNull(db_fax_no_text))
         {
            db_fax_no_text = "";
         }

         if (PBSystemFunctions.IsNull(db_email_address_text))
         {
            db_email_address_text = "";
         }

         if (PBSystemFunctions.IsNull(db_company_name_text))
         {
            db_company_name_text = "";
         }

         // A null counter becomes 0. This matters if the counter lookup below reuses ctr.
         if (PBSystemFunctions.IsNull(ctr))
         {
            ctr = 0;
         }

         // A surname or given name that differs, ignoring case, is taken as a different person.
         // The stored row is left unchanged, and the new details go through the match-or-insert
         // steps instead. A difference in case alone, such as smith against SMITH, does not count
         // and is not written back.
         if (PBSystemFunctions.Upper(sle_surname_text) != PBSystemFunctions.Upper(db_surname_text) || PBSystemFunctions.Upper(sle_given_text) != PBSystemFunctions.Upper(db_given_text))
         {
            // Only the first lookup runs on this path. The counter and officer lookups of the
            // create path are not repeated.
            ref_no = c__f_rs_chk_name_all.f_rs_chk_name_all(sle_surname_text, sle_given_text, sle_initials_text, sle_pref_title_text, sle_telephone_text, sle_work_phone_text, sle_mobile_no_text, sle_fax_no_text, sle_email_address_text, sle_company_name_text);
            // Here any non-zero result reuses the row, and no owner update is made.
            if (ref_no != 0)
            {
               name_no = ref_no;
               select_values = new IPBValue[] { ctr };
               // Same counter read as on the create path, now for the reused row.
               PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select name_ctr     from sr_new_name    where name_id = ", @" " }, new IPBValue[] { name_no }), new DBOutputVarInfo[] { new DBOutputVarInfo( false ) }), new IPBValue[] { name_no }, select_values, new PBDataType[] { ( PBDataType ) (DataType.INTEGER) }, c__traveller.GetCurrentApplication().sqlca);
               ctr = (PBLong)select_values[0];
               if (PBSystemFunctions.IsNull(ctr))
               {
                  ctr = 0;
               }

               // Same rule as before: a counter is written only where the reused row has none and
               // the caller supplied one.
               if (ctr == 0 && a_name_ctr > 0)
               {
                  // Committed or rolled back at once, depending on SQLCode.
                  c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
                  sql_values = new IPBValue[] { a_name_ctr, name_no };
                  PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { @"update sr_new_name    set name_ctr = ", @"    where name_id = ", @" " }, sql_values), sql_values, c__traveller.GetCurrentApplication().sqlca);
                  if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
                  {
                     PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                  }
                  else
                  {
                     PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                  }
               }
            }
            else
            {
               // A zero or negative id skips the insert and becomes the return value.
               name_no = c__f_rs_set_name_no.f_rs_set_name_no();
               if (name_no > 0)
               {
                  // Same column order as the create-path insert. Null arguments are not turned
                  // into empty strings on this path.
                  sql_values = new IPBValue[] {
                     name_no,
                     sle_surname_text,
                     sle_given_text,
                     sle_initials_text,
                     sle_pref_title_text,
                     sle_telephone_text,
                     sle_work_phone_text,
                     sle_mobile_no_text,
                     sle_fax_no_text,
                     sle_email_address_text,
                     sle_company_name_text,
                     name_ctr
                  };
                  PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { @"insert INTO sr_new_name (name_id,surname,given_names,initials,pref_title,telephone,   work_phone,mobile_no,fax_no,email_address,company_name,name_ctr)   VALUES (", ",", ",", ",", ",", ",", ",", ",   ", ",", ",", ",", ",", ")" }, sql_values), sql_values, c__traveller.GetCurrentApplication().sqlca);
                  // As on the create path, failure only clears ib_db_save.
                  if (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)
                  {
                     ib_db_save = false;
                  }
               }
            }
         }
         else
         {
            // Same person, so each detail field is merged. l_uid comes from istr_inp_officer and
            // is passed by reference, so f_rs_write_audit_entry may change it for later entries.
            // l_fn is the name_id as text, and l_recv, l_item and l_cbox are the same for every
            // entry.
            l_uid = istr_inp_officer;
            l_fn = PBSystemFunctions.String(name_no);
            l_recv = "M";
            l_item = "NAME";
            l_cbox = "DETAIL";
            // b_update starts false, so the row is rewritten only if some field below differs.
            b_update = false;
            // An empty argument keeps the stored value. A value that differs from the stored one,
            // ignoring case, writes an audit entry with old and new value and marks the row for
            // update. For example, stored ab with argument AB gives no entry and no flag, but AB
            // is still written if another field changes.
            if (sle_initials_text == "")
            {
               sle_initials_text = db_initials_text;
            }
            else if (PBSystemFunctions.Upper(sle_initials_text) != PBSystemFunctions.Upper(db_initials_text))
            {
               b_update = true;
               l_itemno = "INITIALS";
               l_item_from = db_initials_text;
               l_item_to = sle_initials_text;
               c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_uid, l_item, l_cbox, l_itemno, l_recv, l_fn, l_item_from, l_item_to);
            }

            // Same keep-or-audit rule for the title, logged under TITLE.
            if (sle_pref_title_text == "")
            {
               sle_pref_title_text = db_pref_title_text;
            }
            else if (PBSystemFunctions.Upper(sle_pref_title_text) != PBSystemFunctions.Upper(db_pref_title_text))
            {
               b_update = true;
               l_itemno = "TITLE";
               l_item_from = db_pref_title_text;
               l_item_to = sle_pref_title_text;
               c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_uid, l_item, l_cbox, l_itemno, l_recv, l_fn, l_item_from, l_item_to);
            }

            // Same rule for the home telephone, logged under TELEPHONE.
            if (sle_telephone_text == "")
            {
               sle_telephone_text = db_telephone_text;
            }
            else if (PBSystemFunctions.Upper(sle_telephone_text) != PBSystemFunctions.Upper(db_telephone_text))
            {
               b_update = true;
               l_itemno = "TELEPHONE";
               l_item_from = db_telephone_text;
               l_item_to = sle_telephone_text;
               c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_uid, l_item, l_cbox, l_itemno, l_recv, l_fn, l_item_from, l_item_to);
            }

            // Same rule for the work phone.
            if (sle_work_phone_text == "")
            {
               sle_work_phone_text = db_work_phone_text;
            }
            else if (PBSystemFunctions.Upper(sle_work_phone_text) != PBSystemFunctions.Upper(db_work_phone_text))
            {
               b_update = true;
               l_itemno = "WORK PHONE";
               l_item_from = db_work_phone_text;
               l_item_to = sle_work_phone_text;
               c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_uid, l_item, l_cbox, l_itemno, l_recv, l_fn, l_item_from, l_item_to);
            }

            // Same rule for the mobile number.
            if (sle_mobile_no_text == "")
            {
               sle_mobile_no_text = db_mobile_no_text;
            }
            else if (PBSystemFunctions.Upper(sle_mobile_no_text) != PBSystemFunctions.Upper(db_mobile_no_text))
            {
               b_update = true;
               l_itemno = "MOBILE NO";
               l_item_from = db_mobile_no_text;
               l_item_to = sle_mobile_no_text;
               c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_uid, l_item, l_cbox, l_itemno, l_recv, l_fn, l_item_from, l_item_to);
            }

            // Same rule for the fax number.
            if (sle_fax_no_text == "")
            {
               sle_fax_no_text = db_fax_no_text;
            }
            else if (PBSystemFunctions.Upper(sle_fax_no_text) != PBSystemFunctions.Upper(db_fax_no_text))
            {
               b_update = true;
               l_itemno = "FAX NO";
               l_item_from = db_fax_no_text;
               l_item_to = sle_fax_no_text;
               c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_uid, l_item, l_cbox, l_itemno, l_recv, l_fn, l_item_from, l_item_to);
            }

            // Same rule for the email address. Case is ignored here too, so an address that
            // differs only in case is not flagged.
            if (sle_email_address_text == "")
            {
               sle_email_address_text = db_email_address_text;
            }
            else if (PBSystemFunctions.Upper(sle_email_address_text) != PBSystemFunctions.Upper(db_email_address_text))
            {
               b_update = true;
               l_itemno = "EMAIL ADDR";
               l_item_from = db_email_address_text;
               l_item_to = sle_email_address_text;
               c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_uid, l_item, l_cbox, l_itemno, l_recv, l_fn, l_item_from, l_item_to);
            }

            // Same rule for the company name, the last of the eight merged fields.
            if (sle_company_name_text == "")
            {
               sle_company_name_text = db_company_name_text;
            }
            else if (PBSystemFunctions.Upper(sle_company_name_text) != PBSystemFunctions.Upper(db_company_name_text))
            {
               b_update = true;
               l_itemno = "COMPANY NAME";
               l_item_from = db_company_name_text;
               l_item_to = sle_company_name_text;
               c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_uid, l_item, l_cbox, l_itemno, l_recv, l_fn, l_item_from, l_item_to);
            }

            // One update rewrites all eight detail columns, carrying unchanged and filled-in
            // values along. Surname, given names, counter and owner are not touched on this path.
            if (b_update == true)
            {
               c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
               // The bound values follow the SET clause order, with name_no last for the WHERE
               // clause.
               sql_values = new IPBValue[] {
                  sle_initials_text,
                  sle_pref_title_text,
                  sle_telephone_text,
                  sle_work_phone_text,
                  sle_mobile_no_text,
                  sle_fax_no_text,
                  sle_email_address_text,
                  sle_company_name_text,
                  name_no
               };
               PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { @"update sr_new_name    SET initials = ", @",   pref_title = ", @",   telephone = ", @",   work_phone = ", @",   mobile_no = ", @",   fax_no = ", @",   email_address = ", @",   company_name = ", @"    WHERE (name_id = ", @")" }, sql_values), sql_values, c__traveller.GetCurrentApplication().sqlca);
               // This update is not committed here either. Failure clears ib_db_save, and the
               // audit entries were already written before it, whatever its result.
               if (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)
               {
                  ib_db_save = false;
               }
            }
         }
      }

      // Returns the reused, newly allocated or original id. A positive value can come back even
      // when the insert or detail update failed, and in that case ib_db_save is false.
      return name_no;
   }
}
