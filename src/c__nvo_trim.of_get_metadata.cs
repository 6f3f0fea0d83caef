using System;
using Sybase.PowerBuilder;

public partial class c__nvo_trim : PBNonVisualObject
{
	/// <summary>
	/// Builds the document entry for one TRIM record found by of_search or of_get_linked_docs.
	/// The record's uri is its id (document_id as text, document_uri as number: of_view_document
	/// and of_unlink_document look the record up by it), the title is its description, and the
	/// metadata list carries "Record Number" and "Title" (via istr_mt/istr_md), leaving out every
	/// tag named in a_exclude (DocMgmt/TrimExcludeMetadata: a comma-separated list of tags,
	/// compared trimmed and case-blind). The URL stays empty: TRIM documents are fetched through
	/// of_view_document.
	/// </summary>
	[PBFunction("of_get_metadata", PBModifier.None, PBFunctionType.Function)]
	public virtual c__document_details of_get_metadata(PBLong a_uri, PBString a_exclude, PBString a_number, PBString a_title)
	{
		PBLong ll_cnt = PBLong.DefaultValue;
		PBLong ll_idx = PBLong.DefaultValue;
		PBString ls_exclude = PBString.DefaultValue;
		PBString ls_token = PBString.DefaultValue;
		PBString ls_excluded = PBString.DefaultValue;
		PBUnboundedStringArray ls_empty = new PBUnboundedStringArray();
		c__document_details lstr_doc = (c__document_details)this.CreateInstance(typeof(c__document_details));
		c__doc_meta_data lstr_meta = null;

		lstr_doc.document_uri = a_uri;
		lstr_doc.document_id = PBSystemFunctions.String((PBAny)a_uri);
		lstr_doc.document_desc = a_title;

		// The excluded tags as one upper-case ",TAG1,TAG2," string.
		ls_exclude = a_exclude;
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_exclude)) {
			ls_exclude = new PBString("");
		}
		ls_excluded = new PBString(",");
		while ((bool)(PBSystemFunctions.Trim(ls_exclude) != new PBString(""))) {
			ls_token = PBSystemFunctions.Upper(PBSystemFunctions.Trim(c__f_get_token.f_get_token(ref ls_exclude, new PBString(","))));
			ls_excluded = ls_excluded + ls_token + new PBString(",");
		}

		((PBArray)istr_mt).AssignFrom((PBArray)ls_empty);
		((PBArray)istr_md).AssignFrom((PBArray)ls_empty);
		ll_cnt = new PBLong(0);
		if ((bool)(PBSystemFunctions.Pos(ls_excluded, new PBString(",RECORD NUMBER,")) == new PBLong(0))) {
			ll_cnt++;
			((PBArray)istr_mt)[istr_mt.Extend((int)ll_cnt)] = new PBString("Record Number");
			((PBArray)istr_md)[istr_md.Extend((int)ll_cnt)] = a_number;
		}
		if ((bool)(PBSystemFunctions.Pos(ls_excluded, new PBString(",TITLE,")) == new PBLong(0))) {
			ll_cnt++;
			((PBArray)istr_mt)[istr_mt.Extend((int)ll_cnt)] = new PBString("Title");
			((PBArray)istr_md)[istr_md.Extend((int)ll_cnt)] = a_title;
		}

		for (ll_idx = new PBLong(1); (bool)(ll_idx <= ll_cnt); ll_idx++) {
			lstr_meta = (c__doc_meta_data)((PBArray)lstr_doc.document_metadata)[lstr_doc.document_metadata.Extend((int)ll_idx)];
			lstr_meta.meta_tag = (PBString)((PBArray)istr_mt)[ll_idx];
			lstr_meta.meta_data = (PBString)((PBArray)istr_md)[ll_idx];
		}
		return lstr_doc;
	}
}
