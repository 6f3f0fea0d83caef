/*
 * Holds the instance state and lifecycle wiring of a PowerBuilder non-visual object. A PBAny can
 * be turned into an instance either by filling a new object from an unbounded any array or by a
 * direct cast. The create and destroy overrides raise the PowerBuilder constructor and destructor
 * events around the base lifecycle calls. The instance variables are all public and carry
 * PBVariable metadata, so they are plain shared state for whatever methods of the class read and
 * write them.
 */
using Sybase.PowerBuilder;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
    #region C# to PB Conversion

    /// <summary>
    /// Accepts two shapes of PBAny: an unbounded any array, which fills a fresh instance, or a
    /// value that is already this class (or null), which is cast as is. Any other value type makes
    /// the cast throw InvalidCastException.
    /// </summary>
    public static explicit operator c__u_rs_nvo_req_process(PBAny v) 
    {
        if (v.Value is PBUnboundedAnyArray)
        {
            PBUnboundedAnyArray arr = (PBUnboundedAnyArray) v.Value;
            c__u_rs_nvo_req_process newArr = new c__u_rs_nvo_req_process();
            // A positive result from FromUnboundedAnyArray is treated as success; zero or a
            // negative result drops the new object and yields null, so callers must check for
            // null.
            if (newArr.FromUnboundedAnyArray(arr) > 0)
               return newArr;
            return null;
        }
        else
            return (c__u_rs_nvo_req_process) v.Value;
    }
    #endregion
    /// <summary>
    /// Runs base.create first, so handlers of the constructor event see a fully created base
    /// object.
    /// </summary>
    [PBEvent("create")]
    public override void create()
    {
        base.create();
        TriggerEvent(new PBString("constructor"));
    }

    /// <summary>
    /// Reverses the create order: the destructor event fires before base.destroy, so handlers still
    /// run on an object the base has not yet torn down.
    /// </summary>
    [PBEvent("destroy")]
    public override void destroy()
    {
        TriggerEvent(new PBString("destructor"));
        base.destroy();
    }

    #region Constructor

    /// <summary>
    /// Only _init runs here; the create event is a separate step and is not raised by this
    /// constructor.
    /// </summary>
    public c__u_rs_nvo_req_process()
    {
        _init();
    }
    #endregion
    #region Variable Generation

    /// <summary>
    /// Every PBVariable attribute registers the field under its PowerBuilder name as an instance
    /// variable of u_rs_nvo_req_process. Each object therefore keeps its own copy of every field
    /// below, including the ones whose names start with g.
    /// </summary>
    [PBVariable(VariableTypeKind.INSTANCE, "il_act_id", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBLong il_act_id = Sybase.PowerBuilder.PBLong.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "il_req_id", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBLong il_req_id = Sybase.PowerBuilder.PBLong.DefaultValue;
    /// <summary>
    /// This array and il_day_tot, il_day_cnt, istr_day_desc, it_ftime and it_ttime all have the
    /// fixed bounds 1 to 7. Index 1 is the first slot, and one index picks the matching slot in
    /// each of them.
    /// </summary>
    [PBArray(typeof(Sybase.PowerBuilder.PBLong), 1, 7 )]
    [PBVariable(VariableTypeKind.INSTANCE, "il_dwork_secs", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBBoundedLongArray il_dwork_secs = new Sybase.PowerBuilder.PBBoundedLongArray(new Sybase.PowerBuilder.PBArray.ArrayBounds( new int[] { 1, 7 }));
    [PBArray(typeof(Sybase.PowerBuilder.PBLong), 1, 7 )]
    [PBVariable(VariableTypeKind.INSTANCE, "il_day_tot", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBBoundedLongArray il_day_tot = new Sybase.PowerBuilder.PBBoundedLongArray(new Sybase.PowerBuilder.PBArray.ArrayBounds( new int[] { 1, 7 }));
    [PBArray(typeof(Sybase.PowerBuilder.PBLong), 1, 7 )]
    [PBVariable(VariableTypeKind.INSTANCE, "il_day_cnt", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBBoundedLongArray il_day_cnt = new Sybase.PowerBuilder.PBBoundedLongArray(new Sybase.PowerBuilder.PBArray.ArrayBounds( new int[] { 1, 7 }));
    [PBVariable(VariableTypeKind.INSTANCE, "ii_pos_no", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBInt ii_pos_no = Sybase.PowerBuilder.PBInt.DefaultValue;
    /// <summary>
    /// Unbounded arrays such as this one, ii_adhoc_pos and istr_adhoc_officer start empty and grow
    /// as elements are assigned, unlike the fixed seven-slot arrays.
    /// </summary>
    [PBArray(typeof(Sybase.PowerBuilder.PBInt))]
    [PBVariable(VariableTypeKind.INSTANCE, "ii_hrs_a_day", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBUnboundedIntArray ii_hrs_a_day = new Sybase.PowerBuilder.PBUnboundedIntArray();
    [PBArray(typeof(Sybase.PowerBuilder.PBInt))]
    [PBVariable(VariableTypeKind.INSTANCE, "ii_adhoc_pos", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBUnboundedIntArray ii_adhoc_pos = new Sybase.PowerBuilder.PBUnboundedIntArray();
    [PBArray(typeof(Sybase.PowerBuilder.PBString), 1, 7 )]
    [PBVariable(VariableTypeKind.INSTANCE, "istr_day_desc", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBBoundedStringArray istr_day_desc = new Sybase.PowerBuilder.PBBoundedStringArray(new Sybase.PowerBuilder.PBArray.ArrayBounds( new int[] { 1, 7 }));
    [PBVariable(VariableTypeKind.INSTANCE, "istr_service", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBString istr_service = Sybase.PowerBuilder.PBString.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "istr_request", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBString istr_request = Sybase.PowerBuilder.PBString.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "istr_function", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBString istr_function = Sybase.PowerBuilder.PBString.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "istr_cal_code", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBString istr_cal_code = Sybase.PowerBuilder.PBString.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "istr_inc_sat", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBString istr_inc_sat = Sybase.PowerBuilder.PBString.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "istr_inc_sun", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBString istr_inc_sun = Sybase.PowerBuilder.PBString.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "istr_inc_hol", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBString istr_inc_hol = Sybase.PowerBuilder.PBString.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "istr_inc_shol", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBString istr_inc_shol = Sybase.PowerBuilder.PBString.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "istr_prompt_for_time", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBString istr_prompt_for_time = Sybase.PowerBuilder.PBString.DefaultValue;
    [PBArray(typeof(Sybase.PowerBuilder.PBString))]
    [PBVariable(VariableTypeKind.INSTANCE, "istr_adhoc_officer", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBUnboundedStringArray istr_adhoc_officer = new Sybase.PowerBuilder.PBUnboundedStringArray();
    /// <summary>
    /// Bounded to the same 1 to 7 range as it_ttime. A given index therefore pairs one it_ftime
    /// entry with one it_ttime entry.
    /// </summary>
    [PBArray(typeof(Sybase.PowerBuilder.PBTime), 1, 7 )]
    [PBVariable(VariableTypeKind.INSTANCE, "it_ftime", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBBoundedTimeArray it_ftime = new Sybase.PowerBuilder.PBBoundedTimeArray(new Sybase.PowerBuilder.PBArray.ArrayBounds( new int[] { 1, 7 }));
    [PBArray(typeof(Sybase.PowerBuilder.PBTime), 1, 7 )]
    [PBVariable(VariableTypeKind.INSTANCE, "it_ttime", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBBoundedTimeArray it_ttime = new Sybase.PowerBuilder.PBBoundedTimeArray(new Sybase.PowerBuilder.PBArray.ArrayBounds( new int[] { 1, 7 }));
    /// <summary>
    /// The three datetime fields start at PBDateTime.DefaultValue until a method of the class
    /// assigns them.
    /// </summary>
    [PBVariable(VariableTypeKind.INSTANCE, "idt_assign", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBDateTime idt_assign = Sybase.PowerBuilder.PBDateTime.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "idt_due", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBDateTime idt_due = Sybase.PowerBuilder.PBDateTime.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "idt_ocome", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBDateTime idt_ocome = Sybase.PowerBuilder.PBDateTime.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "il_days_per_week", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBLong il_days_per_week = Sybase.PowerBuilder.PBLong.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "il_wk_mins", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBLong il_wk_mins = Sybase.PowerBuilder.PBLong.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "il_wk_hrs", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBLong il_wk_hrs = Sybase.PowerBuilder.PBLong.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "gstr_dbms", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBString gstr_dbms = Sybase.PowerBuilder.PBString.DefaultValue;
    [PBVariable(VariableTypeKind.INSTANCE, "gstr_t_actn", null, "u_rs_nvo_req_process", null, null, PBModifier.NONE, "")]
    public Sybase.PowerBuilder.PBString gstr_t_actn = Sybase.PowerBuilder.PBString.DefaultValue;
    #endregion
}
