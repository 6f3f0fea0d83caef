/*
 * Sets up the lifecycle of c__n_elrilin_addrequest, a PowerBuilder non-visual object that holds
 * request, name, address and officer data as PB-typed fields. The constructor gives every declared
 * field a starting value, then calls _init so that later setup sees no unset field. The create and
 * destroy overrides connect the runtime's lifecycle to the object's own constructor and destructor
 * events. Warning CS0109 is silenced because the partial class may declare members with the new
 * modifier that hide nothing in the base type.
 */
#pragma warning disable 109

using Sybase.PowerBuilder;




	public partial class c__n_elrilin_addrequest : Sybase.PowerBuilder.PBNonVisualObject
	{
		/// <summary>
		/// The runtime raises this event when it instantiates the object. It must run before any
		/// caller reads or writes the fields through script logic.
		/// </summary>
		[Sybase.PowerBuilder.PBEvent("create")]
		public override void create()
		{
			// Base creation comes first, so that handlers of the constructor event work on an
			// object whose inherited state is already in place.
			base.create();
			// The event is fired by its name as a PBString. Any user constructor logic therefore
			// runs only after base creation has finished.
			this.TriggerEvent(new Sybase.PowerBuilder.PBString("constructor"));
		}
		
		/// <summary>
		/// Teardown runs in mirror order to create, so user cleanup still sees a fully intact base
		/// object.
		/// </summary>
		[Sybase.PowerBuilder.PBEvent("destroy")]
		public override void destroy()
		{
			// The destructor event fires before base.destroy. Handlers can still read inherited
			// state at this point.
			this.TriggerEvent(new Sybase.PowerBuilder.PBString("destructor"));
			// Base teardown is last. After it, no event handler on this object should touch
			// inherited members.
			base.destroy();
		}
		/// <summary>
		/// Scalars take their PB type default, and arrays and the structure are created fresh for
		/// each instance. Only ib_sms_sent, ib_email_sent, istr_sms_msg and istr_email_msg get
		/// explicit values, so none of the fields is left as a null reference.
		/// </summary>
		public c__n_elrilin_addrequest() : base()
		{
			// The first address block (house_no to y_coord) and the second block with the 2 suffix
			// share the same layout. Both begin at the PBString default, and the code does not
			// tell which block is filled.
			this.house_no = Sybase.PowerBuilder.PBString.DefaultValue;
			this.house_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
			this.street_name = Sybase.PowerBuilder.PBString.DefaultValue;
			this.street_type = Sybase.PowerBuilder.PBString.DefaultValue;
			this.locality = Sybase.PowerBuilder.PBString.DefaultValue;
			this.postcode = Sybase.PowerBuilder.PBString.DefaultValue;
			this.address_desc = Sybase.PowerBuilder.PBString.DefaultValue;
			this.addr_type = Sybase.PowerBuilder.PBString.DefaultValue;
			this.x_coord = Sybase.PowerBuilder.PBString.DefaultValue;
			this.y_coord = Sybase.PowerBuilder.PBString.DefaultValue;
			this.house_no2 = Sybase.PowerBuilder.PBString.DefaultValue;
			this.house_suffix2 = Sybase.PowerBuilder.PBString.DefaultValue;
			this.street_name2 = Sybase.PowerBuilder.PBString.DefaultValue;
			this.street_type2 = Sybase.PowerBuilder.PBString.DefaultValue;
			this.locality2 = Sybase.PowerBuilder.PBString.DefaultValue;
			this.postcode2 = Sybase.PowerBuilder.PBString.DefaultValue;
			this.address_desc2 = Sybase.PowerBuilder.PBString.DefaultValue;
			this.addr_type2 = Sybase.PowerBuilder.PBString.DefaultValue;
			this.x_coord2 = Sybase.PowerBuilder.PBString.DefaultValue;
			this.y_coord2 = Sybase.PowerBuilder.PBString.DefaultValue;
			this.reference = Sybase.PowerBuilder.PBString.DefaultValue;
			this.servicecode = Sybase.PowerBuilder.PBString.DefaultValue;
			this.requestcode = Sybase.PowerBuilder.PBString.DefaultValue;
			this.functioncode = Sybase.PowerBuilder.PBString.DefaultValue;
			this.property_id = Sybase.PowerBuilder.PBString.DefaultValue;
			this.nametype = Sybase.PowerBuilder.PBString.DefaultValue;
			this.centrecode = Sybase.PowerBuilder.PBString.DefaultValue;
			this.description = Sybase.PowerBuilder.PBString.DefaultValue;
			// status, debugmode and error_status are PBInt, unlike the surrounding string fields.
			// Code that compares them must use integer values.
			this.status = Sybase.PowerBuilder.PBInt.DefaultValue;
			this.debugmode = Sybase.PowerBuilder.PBInt.DefaultValue;
			this.rec_by = Sybase.PowerBuilder.PBString.DefaultValue;
			this.date_time = Sybase.PowerBuilder.PBString.DefaultValue;
			this.surname = Sybase.PowerBuilder.PBString.DefaultValue;
			this.given_name = Sybase.PowerBuilder.PBString.DefaultValue;
			this.initials = Sybase.PowerBuilder.PBString.DefaultValue;
			this.pref_title = Sybase.PowerBuilder.PBString.DefaultValue;
			this.phone = Sybase.PowerBuilder.PBString.DefaultValue;
			this.mobile_phone = Sybase.PowerBuilder.PBString.DefaultValue;
			this.office_phone = Sybase.PowerBuilder.PBString.DefaultValue;
			this.fax_no = Sybase.PowerBuilder.PBString.DefaultValue;
			this.company_name = Sybase.PowerBuilder.PBString.DefaultValue;
			this.email_address = Sybase.PowerBuilder.PBString.DefaultValue;
			this.received_via = Sybase.PowerBuilder.PBString.DefaultValue;
			this.instructions = Sybase.PowerBuilder.PBString.DefaultValue;
			this.priority = Sybase.PowerBuilder.PBString.DefaultValue;
			// request_id, name_ctr, address_ctr and the il_ identifier fields are PBLong. They
			// start at the PBLong default until something assigns them.
			this.request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
			this.name_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
			this.address_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
			this.errormessage = Sybase.PowerBuilder.PBString.DefaultValue;
			this.error_status = Sybase.PowerBuilder.PBInt.DefaultValue;
			this.due_date = Sybase.PowerBuilder.PBString.DefaultValue;
			// The two sent flags are built as explicit false values, not PBBoolean.DefaultValue,
			// so their starting state does not depend on the type default.
			this.ib_sms_sent = new Sybase.PowerBuilder.PBBoolean(false);
			this.ib_email_sent = new Sybase.PowerBuilder.PBBoolean(false);
			// The message buffers are built as new PBString instances, so each object owns its own
			// starting value.
			this.istr_sms_msg = new Sybase.PowerBuilder.PBString("");
			this.istr_email_msg = new Sybase.PowerBuilder.PBString("");
			this.count_only_ind = Sybase.PowerBuilder.PBString.DefaultValue;
			this.case_type = Sybase.PowerBuilder.PBString.DefaultValue;
			this.ib_db_connection = Sybase.PowerBuilder.PBBoolean.DefaultValue;
			this.ib_db_save = Sybase.PowerBuilder.PBBoolean.DefaultValue;
			this.il_req_name_id = Sybase.PowerBuilder.PBLong.DefaultValue;
			this.il_req_address_id = Sybase.PowerBuilder.PBLong.DefaultValue;
			this.il_req_location_id = Sybase.PowerBuilder.PBLong.DefaultValue;
			this.name_id = Sybase.PowerBuilder.PBLong.DefaultValue;
			this.il_req_id = Sybase.PowerBuilder.PBLong.DefaultValue;
			// The unbounded arrays are created with no elements. Each one grows when an element is
			// assigned past its current upper bound, so the parallel arrays (for example
			// istr_house_no and istr_street) can differ in length unless the code that fills them
			// keeps them in step.
			this.il_address_id = new Sybase.PowerBuilder.PBUnboundedLongArray();
			this.il_street_id = new Sybase.PowerBuilder.PBUnboundedLongArray();
			this.il_name_id = new Sybase.PowerBuilder.PBUnboundedLongArray();
			this.il_facility_id = new Sybase.PowerBuilder.PBUnboundedLongArray();
			this.il_name_ctr = new Sybase.PowerBuilder.PBUnboundedLongArray();
			this.il_address_ctr = new Sybase.PowerBuilder.PBUnboundedLongArray();
			this.istr_service = Sybase.PowerBuilder.PBString.DefaultValue;
			this.istr_request = Sybase.PowerBuilder.PBString.DefaultValue;
			this.istr_function = Sybase.PowerBuilder.PBString.DefaultValue;
			this.istr_received_via = Sybase.PowerBuilder.PBString.DefaultValue;
			this.istr_priority = Sybase.PowerBuilder.PBString.DefaultValue;
			this.istr_centre = Sybase.PowerBuilder.PBString.DefaultValue;
			this.istr_house_no = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_house_suff = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_street = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_street_type = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_locality = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_pcode = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_addr_desc = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_addr_type = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_surname = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_given = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_init = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_title = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_phone = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_work = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_mobile = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_fax = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_company = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_email = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_name_type = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_x = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_y = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_point_x = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_point_y = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_point_addr = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_point_desc = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_def_ntype = Sybase.PowerBuilder.PBString.DefaultValue;
			this.istr_def_atype = Sybase.PowerBuilder.PBString.DefaultValue;
			this.istr_def_ltype = Sybase.PowerBuilder.PBString.DefaultValue;
			this.istr_inp_officer = Sybase.PowerBuilder.PBString.DefaultValue;
			this.istr_resp_officer = Sybase.PowerBuilder.PBString.DefaultValue;
			this.istr_prop_sys = Sybase.PowerBuilder.PBString.DefaultValue;
			this.istr_count_only = Sybase.PowerBuilder.PBString.DefaultValue;
			this.istr_finalised = Sybase.PowerBuilder.PBString.DefaultValue;
			this.istr_email_type = Sybase.PowerBuilder.PBString.DefaultValue;
			this.istr_ins_officer = Sybase.PowerBuilder.PBString.DefaultValue;
			this.istr_notify_ins_officer = Sybase.PowerBuilder.PBString.DefaultValue;
			this.istr_off_code = new Sybase.PowerBuilder.PBUnboundedStringArray();
			this.istr_officer_code = Sybase.PowerBuilder.PBString.DefaultValue;
			// The element type is fixed here to c__adhoc_officer_det. Items stored in
			// ist_officer_det should be of that structure type.
			this.ist_officer_det = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__adhoc_officer_det));
			// The structure is built through the current session's CreateInstance and not with
			// new, so the PowerBuilder runtime creates and tracks it. This call needs an active
			// session on the calling thread.
			this.ist_sr_close_opts = (c__st_sr_close_opts)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_sr_close_opts));
			// _init runs last, after every field above has a value. Any setup it does can depend
			// on the arrays and the structure being present.
			this._init();
		}
	}

