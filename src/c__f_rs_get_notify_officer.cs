/// <summary>
/// Turns a one-letter notification type code into a display label. Ten codes are recognised: "A"
/// returns the caller's t_action text, and R, S, I, O, E, M, X, P and B map to fixed labels. Any
/// other code is returned unchanged.
/// </summary>
[global::Sybase.PowerBuilder.PBGroupAttribute("f_rs_get_notify_officer", global::Sybase.PowerBuilder.PBGroupType.PBFunction, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl")]
public class c__f_rs_get_notify_officer : global::Sybase.PowerBuilder.PBFunction_Object {
  [global::Sybase.PowerBuilder.PBFunctionAttribute("f_rs_get_notify_officer", global::Sybase.PowerBuilder.PBModifier.None, global::Sybase.PowerBuilder.PBFunctionType.PBFunction)]
  public static  global::Sybase.PowerBuilder.PBString f_rs_get_notify_officer(global::Sybase.PowerBuilder.PBString a_type, global::Sybase.PowerBuilder.PBString t_action) {
    global::Sybase.PowerBuilder.PBString local_ls_assigned_action = global::Sybase.PowerBuilder.PBString.DefaultValue;
    global::Sybase.PowerBuilder.PBString local_ls_type = global::Sybase.PowerBuilder.PBString.DefaultValue;

    local_ls_type = a_type;
    // The code itself is the default result. For example, "Z" comes back as "Z", and so does a
    // code in the wrong case.
    local_ls_assigned_action = local_ls_type;

    // These are independent ifs, not an else-if chain. Each compares the same unchanged
    // local_ls_type with a different literal, so at most one of them assigns. The comparisons are
    // case-sensitive, so "a" keeps the default.
    if ((bool)(local_ls_type == new global::Sybase.PowerBuilder.PBString("A"))) {
      // Only code "A" uses t_action. For every other code the second argument is ignored.
      local_ls_assigned_action = t_action;
    }

    if ((bool)(local_ls_type == new global::Sybase.PowerBuilder.PBString("R"))) {
      local_ls_assigned_action = new global::Sybase.PowerBuilder.PBString("Responsible");
    }

    if ((bool)(local_ls_type == new global::Sybase.PowerBuilder.PBString("S"))) {
      local_ls_assigned_action = new global::Sybase.PowerBuilder.PBString("Supervisor");
    }

    if ((bool)(local_ls_type == new global::Sybase.PowerBuilder.PBString("I"))) {
      local_ls_assigned_action = new global::Sybase.PowerBuilder.PBString("Input");
    }

    if ((bool)(local_ls_type == new global::Sybase.PowerBuilder.PBString("O"))) {
      local_ls_assigned_action = new global::Sybase.PowerBuilder.PBString("Other");
    }

    if ((bool)(local_ls_type == new global::Sybase.PowerBuilder.PBString("E"))) {
      local_ls_assigned_action = new global::Sybase.PowerBuilder.PBString("Escalation");
    }

    if ((bool)(local_ls_type == new global::Sybase.PowerBuilder.PBString("M"))) {
      local_ls_assigned_action = new global::Sybase.PowerBuilder.PBString("Sender");
    }

    if ((bool)(local_ls_type == new global::Sybase.PowerBuilder.PBString("X"))) {
      local_ls_assigned_action = new global::Sybase.PowerBuilder.PBString("External");
    }

    if ((bool)(local_ls_type == new global::Sybase.PowerBuilder.PBString("P"))) {
      local_ls_assigned_action = new global::Sybase.PowerBuilder.PBString("Ad hoc");
    }

    if ((bool)(local_ls_type == new global::Sybase.PowerBuilder.PBString("B"))) {
      local_ls_assigned_action = new global::Sybase.PowerBuilder.PBString("Insurance");
    }

    // Returns the mapped label, t_action, or the original code, whichever the checks above left in
    // place.
    return local_ls_assigned_action;
  }

  public c__f_rs_get_notify_officer() {
  }
}
