/*
 * Formats a display name for a person in sr_new_name, optionally followed by a contact phone. Name
 * and phone fields come from one select on name_id. On success f_rs_get_old_name is also called,
 * and when it returns 'Y' its phone numbers replace the selected ones. Nulls are then cleared
 * before a phone is chosen and the text is assembled.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_get_req_name",(PBGroupType)5,"c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl",null)]
public class c__f_rs_get_req_name: PBFunction_Object {
[PBFunctionAttribute("f_rs_get_req_name", PBModifier.None, (PBFunctionType)4)]
 static public PBString f_rs_get_req_name(PBLong a_name_id,PBLong a_req_id){
	 PBString rtn = PBString.DefaultValue;
	 PBLong ln_req_id = PBLong.DefaultValue;
	 PBLong ln_name_id = PBLong.DefaultValue;
	 PBLong rt = PBLong.DefaultValue;
	 PBString ls_req_name = PBString.DefaultValue;
	 PBString ls_surname = PBString.DefaultValue;
	 PBString ls_given_names = PBString.DefaultValue;
	 PBString ls_pref_title = PBString.DefaultValue;
	 PBString ls_initials = PBString.DefaultValue;
	 PBString ls_phone = PBString.DefaultValue;
	 PBString ls_workph = PBString.DefaultValue;
	 PBString ls_mobile = PBString.DefaultValue;
	 PBString ls_phone_no = PBString.DefaultValue;
	 c__st_rs_chk_name s_check = (c__st_rs_chk_name)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_chk_name));

  ln_name_id=a_name_id;

  ln_req_id=a_req_id;

 // The array is the select's output buffer, and the locals are read back from it below.
 IPBValue[] selected = new IPBValue[] { ls_surname, ls_given_names, ls_pref_title, ls_initials, ls_phone, ls_workph, ls_mobile };
PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select surname,given_names,pref_title,initials,telephone,work_phone,mobile_no  " + "   from sr_new_name " + "   WHERE name_id = ", 
  " " },new IPBValue[] { ln_name_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ln_name_id }, selected, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, 
   PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
       ls_surname=(PBString)selected[0];
       ls_given_names=(PBString)selected[1];
       ls_pref_title=(PBString)selected[2];
       ls_initials=(PBString)selected[3];
       ls_phone=(PBString)selected[4];
       ls_workph=(PBString)selected[5];
       ls_mobile=(PBString)selected[6];
       rt=c__traveller.GetCurrentApplication().sqlca.SQLCode;
    // Any nonzero SQLCode, including no row found, blanks every field; the formatting below then
    // yields an empty string, since Trim('' + ' ' + '') is ''.
    if(rt!=new PBInt(0)){
       rtn=new PBString("");
       ls_surname=new PBString("");
       ls_given_names=new PBString("");
       ls_phone=new PBString("");
       ls_workph=new PBString("");
       ls_mobile=new PBString("");
       ls_pref_title=new PBString("");
       ls_initials=new PBString("");
    } else {
       // Only a 'Y' return switches the phones; the selected name fields are kept either way.
       s_check=(c__st_rs_chk_name)PBSystemFunctions.PBClone(c__f_rs_get_old_name.f_rs_get_old_name(ln_name_id,ln_req_id));
       ls_req_name=s_check.s_return;
       if(ls_req_name==new PBString("Y")){
           ls_phone=s_check.s_phone;
           ls_workph=s_check.s_work;
           ls_mobile=s_check.s_mobile;
       }
    }

    // Empty strings replace nulls so the comparisons and concatenations below never see a null,
    // which in PowerBuilder would make the joined result null.
    if(PBSystemFunctions.IsNull(ls_surname)){
        ls_surname=new PBString("");
    }
    if(PBSystemFunctions.IsNull(ls_given_names)){
        ls_given_names=new PBString("");
    }
    if(PBSystemFunctions.IsNull(ls_mobile)){
        ls_mobile=new PBString("");
    }
    if(PBSystemFunctions.IsNull(ls_initials)){
        ls_initials=new PBString("");
    }
    if(PBSystemFunctions.IsNull(ls_phone)){
        ls_phone=new PBString("");
    }
    if(PBSystemFunctions.IsNull(ls_workph)){
        ls_workph=new PBString("");
    }
    if(PBSystemFunctions.IsNull(ls_pref_title)){
        ls_pref_title=new PBString("");
    }

  ls_phone_no=new PBString("");
  // Phone priority is home, then work, then mobile; if all three are empty, ls_phone_no stays
  // empty and no phone suffix is added.
  if(ls_phone!=new PBString("")){
    ls_phone_no=ls_phone;
  }else{
      if(ls_workph!=new PBString("")){
          ls_phone_no=ls_workph;
      }else{
          ls_phone_no=ls_mobile;
      }
  }
  if(ls_phone_no==new PBString("")){
  rtn=PBSystemFunctions.Trim(ls_surname);
  // Given names take precedence over initials; the title follows after one space, and Trim drops
  // that space when the title is empty.
  if(ls_given_names!=new PBString("")){
      rtn=PBSystemFunctions.Trim(rtn+new PBString(", ")+ls_given_names);
      rtn=PBSystemFunctions.Trim(rtn+new PBString(" ")+ls_pref_title);
    }else{
  if(ls_initials!=new PBString("")){
      rtn=PBSystemFunctions.Trim(rtn+new PBString(", ")+ls_initials);
      rtn=PBSystemFunctions.Trim(rtn+new PBString(" ")+ls_pref_title);
    }else{
      // With neither given names nor initials no comma is written: surname 'Lee' and title 'Dr'
      // give 'Lee Dr'.
      rtn=PBSystemFunctions.Trim(rtn+new PBString(" ")+ls_pref_title);
    }
  }
  }else{
  // Same name layout as the branch above, with the phone appended afterwards.
  rtn=PBSystemFunctions.Trim(ls_surname);
  if(ls_given_names!=new PBString("")){
      rtn=PBSystemFunctions.Trim(rtn+new PBString(", ")+ls_given_names);
      rtn=PBSystemFunctions.Trim(rtn+new PBString(" ")+ls_pref_title);
    }else{
  if(ls_initials!=new PBString("")){
      rtn=PBSystemFunctions.Trim(rtn+new PBString(", ")+ls_initials);
      rtn=PBSystemFunctions.Trim(rtn+new PBString(" ")+ls_pref_title);
    }else{
      rtn=PBSystemFunctions.Trim(rtn+new PBString(" ")+ls_pref_title);
    }
  }
  // Two spaces separate the name from the phone label: 'Lee, Ann Dr' with an empty home phone and
  // work phone '123' gives 'Lee, Ann Dr  Phone 123'.
  rtn=PBSystemFunctions.Trim(rtn+new PBString("  Phone ")+ls_phone_no);
  }

 
return rtn;
}
}
