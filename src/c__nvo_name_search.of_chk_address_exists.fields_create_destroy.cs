/*
 * Looks up whether an address row already exists in sr_new_address and returns its address_id,
 * matching on either the address counter or the property number together with house number,
 * suffix, street, type and locality. The rest of the class declares the registered instance state,
 * two constant result codes, and lifecycle hooks that pair the base create and destroy with the
 * constructor and destructor events. An explicit conversion turns a PBAny back into this type,
 * either by rebuilding it from an unbounded any array or by casting the wrapped value.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_name_search : PBNonVisualObject
{
    /// <summary>
    /// Only the value P in a_prop_sys keys the search on a_address_ctr; any other value, empty
    /// included, keys it on a_propno instead. For example, prop_sys P with counter 42 adds where
    /// address_ctr = 42, and a_propno is never read.
    /// </summary>
    public virtual PBLong of_chk_address_exists(PBString a_house_no,PBString a_suffix,PBString a_street,PBString a_type,PBString a_locality,PBString a_propno,PBLong a_address_ctr,PBString a_prop_sys)
    {
    PBLong ll_exists;
    PBLong ll_address_ctr;
    PBString ls_house_no;
    PBString ls_suffix;
    PBString ls_street;
    PBString ls_type;
    PBString ls_locality;
    PBString ls_propno;
    PBString ls_prop_sys;

        ls_house_no = a_house_no;
        ls_suffix = a_suffix;
        ls_street = a_street;
        ls_type = a_type;
        ls_locality = a_locality;
        ls_propno = a_propno;
        ll_address_ctr = a_address_ctr;
        ls_prop_sys = a_prop_sys;
        // The result starts at 0 and stays 0 unless the select writes a value into the result
        // slot, so a nonzero return can be read as an existing match.
        ll_exists = new PBLong(0);
        if ((bool)(ls_prop_sys == new PBString("P")))
        {
        // The slot array is seeded with ll_exists so the select has a PBLong target to write into.
        IPBValue[] lv_result1 = new IPBValue[] {ll_exists};

            // The seven text fragments sit around the six values in order, and the same values are
            // passed again as the bound inputs. upper() on both sides makes suffix, street, type
            // and locality match regardless of case, while the counter and house_number are
            // compared as given. Top 1 returns a single address_id even when several rows match.
            PBSQL.Select(PBSession.CurrentSession.rtthis,  new DBStatement(new DBStatement(new string[] {"select top 1 address_id     from sr_new_address    where address_ctr = ","    and house_number = ","    and upper (house_no_suffix)= upper (",")   and upper (street_name)= upper (",")   and upper (type_name)= upper (",")   and upper (locality_name)= upper (",")"}, new IPBValue[] {ll_address_ctr,ls_house_no,ls_suffix,ls_street,ls_type,ls_locality}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ll_address_ctr,ls_house_no,ls_suffix,ls_street,ls_type,ls_locality}, lv_result1, new PBDataType[] {(PBDataType.PBLong)}, c__traveller.GetCurrentApplication().sqlca);
            // Reads the id back out of the slot, since the select writes its output into the array
            // and not into ll_exists itself.
            ll_exists = (PBLong)lv_result1[0];
        }
        else
        {
        IPBValue[] lv_result2 = new IPBValue[] {ll_exists};

            // Same query shape keyed on property_no; here a_address_ctr is passed in but not used.
            PBSQL.Select(PBSession.CurrentSession.rtthis,  new DBStatement(new DBStatement(new string[] {"select top 1 address_id     from sr_new_address    where property_no = ","    and house_number = ","    and upper (house_no_suffix)= upper (",")   and upper (street_name)= upper (",")   and upper (type_name)= upper (",")   and upper (locality_name)= upper (",")"}, new IPBValue[] {ls_propno,ls_house_no,ls_suffix,ls_street,ls_type,ls_locality}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_propno,ls_house_no,ls_suffix,ls_street,ls_type,ls_locality}, lv_result2, new PBDataType[] {(PBDataType.PBLong)}, c__traveller.GetCurrentApplication().sqlca);
            ll_exists = (PBLong)lv_result2[0];
        }
        return ll_exists;
    }



    [PBRegisterAttribute("il_com_type_id" )]
    [PBArrayAttribute(typeof(PBLong))]
    public    PBUnboundedLongArray il_com_type_id = new PBUnboundedLongArray();

    [PBRegisterAttribute("il_prop_connect" )]
    public    PBLong il_prop_connect = PBLong.DefaultValue;

    [PBRegisterAttribute("il_o_other_id" )]
    public    PBLong il_o_other_id = PBLong.DefaultValue;

    [PBRegisterAttribute("il_name_ctr" )]
    public    PBLong il_name_ctr = PBLong.DefaultValue;

    [PBRegisterAttribute("il_name_id" )]
    public    PBLong il_name_id = PBLong.DefaultValue;

    [PBRegisterAttribute("il_tctl" )]
    [PBArrayAttribute(typeof(PBLong))]
    public    PBUnboundedLongArray il_tctl = new PBUnboundedLongArray();

    [PBRegisterAttribute("il_m_address_ctr" )]
    [PBArrayAttribute(typeof(PBLong))]
    public    PBUnboundedLongArray il_m_address_ctr = new PBUnboundedLongArray();

    [PBRegisterAttribute("istr_addr_type" )]
    public    PBString istr_addr_type = PBString.DefaultValue;

    [PBRegisterAttribute("istr_prop_type" )]
    public    PBString istr_prop_type = PBString.DefaultValue;

    [PBRegisterAttribute("istr_site" )]
    public    PBString istr_site = PBString.DefaultValue;

    [PBRegisterAttribute("istr_showcustadd_only" )]
    public    PBString istr_showcustadd_only = PBString.DefaultValue;

    [PBRegisterAttribute("istr_prop_sys_name" )]
    public    PBString istr_prop_sys_name = PBString.DefaultValue;

    [PBRegisterAttribute("istr_com_type_id" )]
    public    PBString istr_com_type_id = PBString.DefaultValue;

    [PBRegisterAttribute("istr_part1" )]
    public    PBString istr_part1 = PBString.DefaultValue;

    [PBRegisterAttribute("istr_part2" )]
    public    PBString istr_part2 = PBString.DefaultValue;

    [PBRegisterAttribute("istr_ra_desc" )]
    [PBArrayAttribute(typeof(PBString))]
    public    PBUnboundedStringArray istr_ra_desc = new PBUnboundedStringArray();

    [PBRegisterAttribute("istr_pt_desc" )]
    [PBArrayAttribute(typeof(PBString))]
    public    PBUnboundedStringArray istr_pt_desc = new PBUnboundedStringArray();

    [PBRegisterAttribute("istr_db_error" )]
    public    PBString istr_db_error = PBString.DefaultValue;

    [PBRegisterAttribute("istr_o_surname" )]
    public    PBString istr_o_surname = PBString.DefaultValue;

    [PBRegisterAttribute("istr_o_given" )]
    public    PBString istr_o_given = PBString.DefaultValue;

    [PBRegisterAttribute("istr_o_inits" )]
    public    PBString istr_o_inits = PBString.DefaultValue;

    [PBRegisterAttribute("istr_o_title" )]
    public    PBString istr_o_title = PBString.DefaultValue;

    [PBRegisterAttribute("istr_o_company" )]
    public    PBString istr_o_company = PBString.DefaultValue;

    [PBRegisterAttribute("istr_o_phone" )]
    public    PBString istr_o_phone = PBString.DefaultValue;

    [PBRegisterAttribute("istr_o_email" )]
    public    PBString istr_o_email = PBString.DefaultValue;

    [PBRegisterAttribute("istr_o_mobile" )]
    public    PBString istr_o_mobile = PBString.DefaultValue;

    [PBRegisterAttribute("istr_o_work_phone" )]
    public    PBString istr_o_work_phone = PBString.DefaultValue;

    [PBRegisterAttribute("ib_oracle" )]
    public    PBBoolean ib_oracle = PBBoolean.DefaultValue;

    [PBRegisterAttribute("ib_db_error" )]
    public    PBBoolean ib_db_error = PBBoolean.DefaultValue;

    /// <summary>
    /// Each search object gets its own c__name_search, created through the current session when the
    /// field initialises.
    /// </summary>
    [PBRegisterAttribute("ist_chk_name" )]
    public    c__name_search ist_chk_name = (c__name_search)PBSession.GetCurrentSession().CreateInstance(typeof(c__name_search));

    /// <summary>
    /// Result codes shared by every instance: 1 for success, -1 for failure.
    /// </summary>
    [PBRegisterAttribute("success" )]
    [PBConstantAttribute]
    public   static PBInt success= new PBInt(1);

    [PBRegisterAttribute("failure" )]
    [PBConstantAttribute]
    public   static PBInt failure= new PBInt(-1);
    /// <summary>
    /// Base create runs first, so the constructor event sees an object whose base setup is already
    /// done.
    /// </summary>
    [PBRegisterEvent("create")]
    public override void create()
    {
        base.create();
        this.TriggerEvent("constructor");
    }
    /// <summary>
    /// The destructor event fires before base destroy, while the object is still whole.
    /// </summary>
    [PBRegisterEvent("destroy")]
    public override void destroy()
    {
        this.TriggerEvent("destructor");
        base.destroy();
    }
    public c__nvo_name_search()
    {
        // _init runs as part of ordinary construction, so instances made by the conversion below
        // go through it too.
        _init();
    }

    /// <summary>
    /// An unbounded any array is turned into a new instance filled from its elements; any other
    /// payload is cast directly.
    /// </summary>
    public static explicit operator c__nvo_name_search (PBAny v)
    {
        if (v.Value is PBUnboundedAnyArray)
        {
        PBUnboundedAnyArray a = (PBUnboundedAnyArray)v.Value;
        c__nvo_name_search ret = new c__nvo_name_search();
            // A positive result from FromUnboundedAnyArray means the fill worked; otherwise the
            // conversion gives null rather than a partly filled object.
            if (ret.FromUnboundedAnyArray(a) > 0)  return ret;
            return null;
        } 
        // A payload of an unrelated type makes this cast throw.
        return (c__nvo_name_search)v.Value;
    }
}
