/*
 * Holds one entry of a request's story as a PowerBuilder structure of two longs, three date-times
 * and eight strings. Clone copies each of the 13 fields. The PBAny operator reads a packed array
 * by positions 1 to 13, and ToUnboundedAnyArray writes them in that same declaration order, so the
 * two must change together. Only the managed class is defined here, with no native marshalling
 * struct.
 */
using Sybase.PowerBuilder;

[PBGroupAttribute("request_story_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__request_story_details : PBStructure {
	public PBLong id = PBLong.DefaultValue;
	public PBDateTime storydate = PBDateTime.DefaultValue;
	public PBLong actionid = PBLong.DefaultValue;
	public PBString firstname = PBString.DefaultValue;
	public PBString lastname = PBString.DefaultValue;
	public PBString notecode = PBString.DefaultValue;
	public PBString notename = PBString.DefaultValue;
	public PBString comments = PBString.DefaultValue;
	public PBString status = PBString.DefaultValue;
	public PBDateTime duedate = PBDateTime.DefaultValue;
	public PBString story_type = PBString.DefaultValue;
	public PBString finalised_ind = PBString.DefaultValue;
	public PBDateTime outcomedate = PBDateTime.DefaultValue;

	public override object Clone()
	{
		c__request_story_details objclone = (c__request_story_details)base.Clone();
		objclone.id = this.id;
		objclone.storydate = this.storydate;
		objclone.actionid = this.actionid;
		objclone.firstname = this.firstname;
		objclone.lastname = this.lastname;
		objclone.notecode = this.notecode;
		objclone.notename = this.notename;
		objclone.comments = this.comments;
		objclone.status = this.status;
		objclone.duedate = this.duedate;
		objclone.story_type = this.story_type;
		objclone.finalised_ind = this.finalised_ind;
		objclone.outcomedate = this.outcomedate;
		return objclone;
	}

	public static explicit operator c__request_story_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray pba = (PBUnboundedArray)(PBArray)v;
			c__request_story_details obj = new c__request_story_details();
			obj.id = (PBLong)(PBAny)pba[1];
			// Date-time fields sit at positions 2, 10 and 13, mixed in among the longs and
			// strings, so each position's cast must match the type ToUnboundedAnyArray put there.
			obj.storydate = (PBDateTime)(PBAny)pba[2];
			obj.actionid = (PBLong)(PBAny)pba[3];
			obj.firstname = (PBString)(PBAny)pba[4];
			obj.lastname = (PBString)(PBAny)pba[5];
			obj.notecode = (PBString)(PBAny)pba[6];
			obj.notename = (PBString)(PBAny)pba[7];
			obj.comments = (PBString)(PBAny)pba[8];
			obj.status = (PBString)(PBAny)pba[9];
			obj.duedate = (PBDateTime)(PBAny)pba[10];
			obj.story_type = (PBString)(PBAny)pba[11];
			obj.finalised_ind = (PBString)(PBAny)pba[12];
			obj.outcomedate = (PBDateTime)(PBAny)pba[13];
			return obj;
		}
		// A PBAny holding anything other than an array is cast straight to this class.
		return (c__request_story_details)v.Value;
	}

	/// <summary>
	/// Produces 13 elements in declaration order, with id first and outcomedate last at position
	/// 13.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray pba = new PBUnboundedAnyArray();
		pba.Add(new PBAny(this.id));
		pba.Add(new PBAny(this.storydate));
		pba.Add(new PBAny(this.actionid));
		pba.Add(new PBAny(this.firstname));
		pba.Add(new PBAny(this.lastname));
		pba.Add(new PBAny(this.notecode));
		pba.Add(new PBAny(this.notename));
		pba.Add(new PBAny(this.comments));
		pba.Add(new PBAny(this.status));
		pba.Add(new PBAny(this.duedate));
		pba.Add(new PBAny(this.story_type));
		pba.Add(new PBAny(this.finalised_ind));
		pba.Add(new PBAny(this.outcomedate));
		return pba;
	}
}
