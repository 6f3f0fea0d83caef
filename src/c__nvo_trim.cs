[Sybase.PowerBuilder.PBGroupAttribute("nvo_trim", Sybase.PowerBuilder.PBGroupType.UserObject, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", (string)null)]
public partial class c__nvo_trim : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// OLE object that the search calls go through. of_get_linked_docs calls getfielddefinition and
    /// newrecordsearch on it, and neither call checks it first.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute((Sybase.PowerBuilder.VariableTypeKind)2, "gobj_trim", (string)null, "nvo_trim", (object)null, (System.Type)null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBOleObject gobj_trim;
    /// <summary>
    /// Returns the documents linked to a request. The lookup has two steps. First a search finds
    /// container records whose user field, named by the AttributeLink setting, equals request_id.
    /// Then a second search lists the records held in the first container found. For each of those
    /// records the uri, number and title are kept. of_get_metadata is then called for each one, and
    /// a clone of what it returns is stored in result.doc_dets. When of_chk_available reports a
    /// non-zero status, that status and its message are returned and nothing else runs.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("of_get_linked_docs", Sybase.PowerBuilder.PBModifier.None, (Sybase.PowerBuilder.PBFunctionType)4)]
    public virtual c__document_list of_get_linked_docs(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString request_id) {
        // uris, numbers and titles are parallel arrays that share indexes from 1 to doc_count.
        // Entry i of each array describes the same record, so the three arrays must only ever be
        // extended together.
        Sybase.PowerBuilder.PBUnboundedLongArray uris = new Sybase.PowerBuilder.PBUnboundedLongArray();
        Sybase.PowerBuilder.PBLong uri = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong doc_count = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Counts runtime errors raised while reading records in the second search. Once it passes
        // 20, the item loop stops early.
        Sybase.PowerBuilder.PBLong error_count = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong item_index = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong record_count = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString system_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString entity_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString attribute_link = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBUnboundedStringArray numbers = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBString doc_number = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBUnboundedStringArray titles = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBString doc_title = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString trim_v8_in_use = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString query_string = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString exclude_metadata = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBOleObject field_definition = null;
        Sybase.PowerBuilder.PBOleObject container_record = null;
        Sybase.PowerBuilder.PBOleObject record = null;
        Sybase.PowerBuilder.PBOleObject search = null;
        Sybase.PowerBuilder.PBOleObject container_records = null;
        Sybase.PowerBuilder.PBOleObject records = null;
        // The single result object that every path returns. It either carries a failure status and
        // message or the collected document details.
        c__document_list result = (c__document_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__document_list));
        c__ws_result availability = (c__ws_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        // Replaces the fresh instance with a clone of the availability check. A ws_status of 0 is
        // taken to mean the service can be used.
        availability = (c__ws_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)of_chk_available());
        if ((bool)(availability.ws_status == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
            // Reads three DocMgmt settings, each with a fallback value. AttributeLink names the
            // user field to search on and falls back to "None". TrimExcludeMetadata is passed
            // unchanged to of_get_metadata. TrimV8InUse selects the query style, and only the
            // exact value "Y" selects the query-string form.
            attribute_link = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("AttributeLink"), new Sybase.PowerBuilder.PBString("None"));
            exclude_metadata = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("TrimExcludeMetadata"), new Sybase.PowerBuilder.PBString(""));
            trim_v8_in_use = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("TrimV8InUse"), new Sybase.PowerBuilder.PBString("N"));
            //  SELECT ini_data into :system_type from sr_elrilin_ini where upper(ini_group) = 'APPLICATION' and upper(ini_name) = 'SYSTEMTYPE';
            Sybase.PowerBuilder.IPBValue[] sqlVar_0_0 = new Sybase.PowerBuilder.IPBValue[1]
            {
                    system_type
            };
            nint rtcur = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            // Reads the SYSTEMTYPE value from the application settings table, matching group and
            // name without regard to case. The value arrives through the sqlVar_0_0 slot, not
            // directly in system_type.
            Sybase.PowerBuilder.DB.PBSQL.Select(rtcur, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[1]
            {
                    "select ini_data     from sr_elrilin_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SYSTEMTYPE' "
            }, (Sybase.PowerBuilder.IPBValue[])null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1]
            {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
            }), (Sybase.PowerBuilder.IPBValue[])null, sqlVar_0_0, new Sybase.PowerBuilder.PBDataType[1]
            {
                    Sybase.PowerBuilder.PBDataType.String
            }, c__traveller.GetCurrentApplication().sqlca);
            // The select writes into the array slot, so this copy is what actually moves the value
            // into system_type.
            system_type = (Sybase.PowerBuilder.PBString)sqlVar_0_0[0];
            // The site lookup only runs when a system type was found, meaning it is neither null
            // nor an empty string.
            if ((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)system_type) | system_type == new Sybase.PowerBuilder.PBString(""))) {
                //  SELECT t_entity into :entity_name from sr_site_setup where system_code = :system_type ;
                Sybase.PowerBuilder.IPBValue[] sqlVar_0_1 = new Sybase.PowerBuilder.IPBValue[1]
                {
                        entity_name
                };
                nint rtcur0 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                // A bound query: system_type is supplied as the input value between the two SQL
                // fragments, not concatenated into the text.
                Sybase.PowerBuilder.DB.PBSQL.Select(rtcur0, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2]
                {
                        "select t_entity     from sr_site_setup    where system_code = ",
                        " "
                }, new Sybase.PowerBuilder.IPBValue[1]
                {
                        system_type
                }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1]
                {
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                }), new Sybase.PowerBuilder.IPBValue[1]
                {
                        system_type
                }, sqlVar_0_1, new Sybase.PowerBuilder.PBDataType[1]
                {
                        Sybase.PowerBuilder.PBDataType.String
                }, c__traveller.GetCurrentApplication().sqlca);
                // Copies the bound output back, in the same way as the system type read above.
                entity_name = (Sybase.PowerBuilder.PBString)sqlVar_0_1[0];
            }
            // This covers both an empty lookup result and the case where the lookup was skipped.
            // Either way entity_name falls back to "Request".
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)entity_name) | entity_name == new Sybase.PowerBuilder.PBString(""))) {
                entity_name = new Sybase.PowerBuilder.PBString("Request");
            }
            record = (Sybase.PowerBuilder.PBOleObject)this.CreateInstance(typeof(Sybase.PowerBuilder.PBOleObject));
            search = (Sybase.PowerBuilder.PBOleObject)this.CreateInstance(typeof(Sybase.PowerBuilder.PBOleObject));
            // Gets the definition of the user field named by AttributeLink. The definition object
            // is then used as the first argument of the field clause below.
            field_definition = (Sybase.PowerBuilder.PBOleObject)(Sybase.PowerBuilder.PBPowerObject)((Sybase.PowerBuilder.PBExtObject)gobj_trim).__invoke_method(new Sybase.PowerBuilder.PBString("getfielddefinition"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBAny[1]
            {
                    (Sybase.PowerBuilder.PBAny)attribute_link
            }), Sybase.PowerBuilder.PBBoolean.True);
            // First search: finds the container records whose linked user field matches the
            // request.
            search = (Sybase.PowerBuilder.PBOleObject)(Sybase.PowerBuilder.PBPowerObject)((Sybase.PowerBuilder.PBExtObject)gobj_trim).__invoke_method(new Sybase.PowerBuilder.PBString("newrecordsearch"), new Sybase.PowerBuilder.PBUInt((ushort)0), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBAny[0]), Sybase.PowerBuilder.PBBoolean.True);
            Sybase.PowerBuilder.PBOleObject pBOleObject2 = search;
            Sybase.PowerBuilder.PBString pBString2 = new Sybase.PowerBuilder.PBString("adduserfieldclause");
            Sybase.PowerBuilder.PBUInt pBUInt = new Sybase.PowerBuilder.PBUInt((ushort)2);
            // Clause arguments are the field definition and request_id converted to text. The
            // search matches records whose field value equals that text.
            Sybase.PowerBuilder.PBUnboundedAnyArray pBUnboundedAnyArray = new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBAny[2]
            {
                    (Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBPowerObject)field_definition,
                    (Sybase.PowerBuilder.PBAny)Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)request_id)
            });
            ((Sybase.PowerBuilder.PBExtObject)pBOleObject2).__invoke_method(pBString2, pBUInt, pBUnboundedAnyArray, Sybase.PowerBuilder.PBBoolean.True);
            // Runs the first search. Its count decides between carrying on and returning the "No
            // records found" failure below.
            container_records = (Sybase.PowerBuilder.PBOleObject)(Sybase.PowerBuilder.PBPowerObject)((Sybase.PowerBuilder.PBExtObject)search).__invoke_method(new Sybase.PowerBuilder.PBString("getrecords"), new Sybase.PowerBuilder.PBUInt((ushort)0), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBAny[0]), Sybase.PowerBuilder.PBBoolean.True);
            record_count = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBExtObject)container_records)[new Sybase.PowerBuilder.PBString("count"), Sybase.PowerBuilder.PBBoolean.True];
            // A count of zero or less goes to the else branch. That branch sets ws_status to -1
            // and returns at once, without calling of_get_metadata.
            if ((bool)(record_count > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                ((Sybase.PowerBuilder.PBExtObject)container_records).__invoke_method(new Sybase.PowerBuilder.PBString("start"), new Sybase.PowerBuilder.PBUInt((ushort)0), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBAny[0]), Sybase.PowerBuilder.PBBoolean.True);
                Sybase.PowerBuilder.PBString pBString4 = new Sybase.PowerBuilder.PBString("item");
                Sybase.PowerBuilder.PBUInt pBUInt2 = new Sybase.PowerBuilder.PBUInt((ushort)1);
                // The index list holds 0, so only the first container in the result set is used.
                // If three containers match, the two at indexes 1 and 2 are ignored.
                Sybase.PowerBuilder.PBUnboundedLongArray pBUnboundedLongArray = new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[1]
                {
                        (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)
                });
                container_record = (Sybase.PowerBuilder.PBOleObject)(Sybase.PowerBuilder.PBPowerObject)((Sybase.PowerBuilder.PBExtObject)container_records)[pBString4, pBUInt2, pBUnboundedLongArray, Sybase.PowerBuilder.PBBoolean.True];
                if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsValid((Sybase.PowerBuilder.PBPowerObject)container_record) | !Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBPowerObject)container_record))) {
                    // A fresh search object is made for the container's contents. The first search
                    // is no longer needed once the container record has been fetched.
                    search = (Sybase.PowerBuilder.PBOleObject)(Sybase.PowerBuilder.PBPowerObject)((Sybase.PowerBuilder.PBExtObject)gobj_trim).__invoke_method(new Sybase.PowerBuilder.PBString("newrecordsearch"), new Sybase.PowerBuilder.PBUInt((ushort)0), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBAny[0]), Sybase.PowerBuilder.PBBoolean.True);
                    if ((bool)(trim_v8_in_use == new Sybase.PowerBuilder.PBString("Y"))) {
                        // Builds the query text from the container's number. For a container
                        // numbered AB/1 the string is containerEx:[default:AB/1].
                        query_string = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBString("containerEx:[default:") + ((Sybase.PowerBuilder.PBExtObject)container_record)[new Sybase.PowerBuilder.PBString("number"), Sybase.PowerBuilder.PBBoolean.True] + (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBString("]"));
                        Sybase.PowerBuilder.PBOleObject pBOleObject4 = search;
                        Sybase.PowerBuilder.PBString pBString6 = new Sybase.PowerBuilder.PBString("querystring");
                        Sybase.PowerBuilder.PBUInt pBUInt3 = new Sybase.PowerBuilder.PBUInt((ushort)1);
                        Sybase.PowerBuilder.PBUnboundedAnyArray pBUnboundedAnyArray2 = new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBAny[1]
                        {
                                (Sybase.PowerBuilder.PBAny)query_string
                        });
                        ((Sybase.PowerBuilder.PBExtObject)pBOleObject4).__invoke_method(pBString6, pBUInt3, pBUnboundedAnyArray2, Sybase.PowerBuilder.PBBoolean.True);
                    } else {
                        Sybase.PowerBuilder.PBOleObject pBOleObject6 = search;
                        // When TrimV8InUse is not "Y", the containment is expressed as a clause
                        // instead of query text. The arguments are the container record and true.
                        Sybase.PowerBuilder.PBString pBString8 = new Sybase.PowerBuilder.PBString("addcontainedwithinaltclause");
                        Sybase.PowerBuilder.PBUInt pBUInt4 = new Sybase.PowerBuilder.PBUInt((ushort)2);
                        Sybase.PowerBuilder.PBUnboundedAnyArray pBUnboundedAnyArray3 = new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBAny[2]
                        {
                                (Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBPowerObject)container_record,
                                (Sybase.PowerBuilder.PBAny)new Sybase.PowerBuilder.PBBoolean(true)
                        });
                        ((Sybase.PowerBuilder.PBExtObject)pBOleObject6).__invoke_method(pBString8, pBUInt4, pBUnboundedAnyArray3, Sybase.PowerBuilder.PBBoolean.True);
                    }
                    // Runs the second search. record_count is reused and now holds the number of
                    // contained records.
                    records = (Sybase.PowerBuilder.PBOleObject)(Sybase.PowerBuilder.PBPowerObject)((Sybase.PowerBuilder.PBExtObject)search).__invoke_method(new Sybase.PowerBuilder.PBString("getrecords"), new Sybase.PowerBuilder.PBUInt((ushort)0), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBAny[0]), Sybase.PowerBuilder.PBBoolean.True);
                    record_count = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBExtObject)records)[new Sybase.PowerBuilder.PBString("count"), Sybase.PowerBuilder.PBBoolean.True];
                    if ((bool)(record_count > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                        ((Sybase.PowerBuilder.PBExtObject)records).__invoke_method(new Sybase.PowerBuilder.PBString("start"), new Sybase.PowerBuilder.PBUInt((ushort)0), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBAny[0]), Sybase.PowerBuilder.PBBoolean.True);
                        // The collection is read with zero-based indexes from 0 to record_count-1.
                        // For a count of 3 this reads items 0, 1 and 2.
                        item_index = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                        while (true) {
                            if (!(bool)(item_index <= record_count - (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))) {
                                break;
                            }
                            Sybase.PowerBuilder.PBString pBString10 = new Sybase.PowerBuilder.PBString("item");
                            Sybase.PowerBuilder.PBUInt pBUInt5 = new Sybase.PowerBuilder.PBUInt((ushort)1);
                            Sybase.PowerBuilder.PBUnboundedLongArray pBUnboundedLongArray2 = new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[1]
                            {
                                    item_index
                            });
                            // Fetches one contained record. A failure during the read that follows
                            // is caught below, and that item is skipped.
                            record = (Sybase.PowerBuilder.PBOleObject)(Sybase.PowerBuilder.PBPowerObject)((Sybase.PowerBuilder.PBExtObject)records)[pBString10, pBUInt5, pBUnboundedLongArray2, Sybase.PowerBuilder.PBBoolean.True];
                            try {
                                try {
                                    // Only a record that is both valid and not null is kept.
                                    // doc_count is raised first, so the stored entries start at
                                    // index 1. Each Extend grows its array to exactly doc_count,
                                    // keeping the three arrays the same length.
                                    if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsValid((Sybase.PowerBuilder.PBPowerObject)record) & !Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBPowerObject)record))) {
                                        doc_count++;
                                        ((Sybase.PowerBuilder.PBArray)uris)[((Sybase.PowerBuilder.PBUnboundedArray)uris).Extend((int)doc_count)] = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBExtObject)record)[new Sybase.PowerBuilder.PBString("uri"), Sybase.PowerBuilder.PBBoolean.True];
                                        ((Sybase.PowerBuilder.PBArray)numbers)[((Sybase.PowerBuilder.PBUnboundedArray)numbers).Extend((int)doc_count)] = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)record)[new Sybase.PowerBuilder.PBString("number"), Sybase.PowerBuilder.PBBoolean.True];
                                        ((Sybase.PowerBuilder.PBArray)titles)[((Sybase.PowerBuilder.PBUnboundedArray)titles).Extend((int)doc_count)] = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)record)[new Sybase.PowerBuilder.PBString("title"), Sybase.PowerBuilder.PBBoolean.True];
                                    }
                                } catch (System.DivideByZeroException) {
                                    // Each .NET exception caught here is passed to
                                    // PBRuntimeError.Throw with the matching PowerBuilder runtime
                                    // error code.
                                    Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.DivideByZero);
                                    throw new System.Exception();
                                } catch (System.NullReferenceException) {
                                    Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NullObject);
                                    throw new System.Exception();
                                } catch (System.IndexOutOfRangeException) {
                                    Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.SubscriptOutOfRange);
                                    throw new System.Exception();
                                }
                            } catch (Sybase.PowerBuilder.PBRuntimeErrorE) {
                                // Errors are counted across the whole loop, not per record. The
                                // 21st error ends the loop, and records already collected are
                                // kept. Below that limit, control falls through to the index
                                // increment, so the failing item is skipped rather than retried.
                                error_count++;
                                if ((bool)(error_count > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(20))) {
                                    break;
                                }
                            }
                            // Advances to the next item. This also runs after a caught error that
                            // did not end the loop.
                            item_index += (Sybase.PowerBuilder.PBLong)1;
                        }
                    }
                }
            } else {
                // Reached only when the first search matched no container. The failure is returned
                // at once, before any metadata is read.
                result.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
                result.ws_message = new Sybase.PowerBuilder.PBString("Trim Context - No records found!");
                return result;
            }
            // Second pass over the collected records. If none were valid, doc_dets is left
            // untouched.
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)uris) > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                // doc_count is reused as the loop index. It runs from 1 up to the number of stored
                // uris, matching the 1-based indexes assigned during collection.
                for (doc_count = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); (bool)(doc_count <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)uris)); doc_count += (Sybase.PowerBuilder.PBLong)1) {
                    uri = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)uris)[doc_count];
                    doc_number = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)numbers)[doc_count];
                    // Fetches the metadata for one record, using its uri, the exclusion setting,
                    // and its number and title. A clone is stored in doc_dets at the same index,
                    // so doc_dets keeps the order of the search results.
                    doc_title = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)titles)[doc_count];
                    ((Sybase.PowerBuilder.PBArray)result.doc_dets)[result.doc_dets.Extend((int)doc_count)] = (c__document_details)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)of_get_metadata(uri, exclude_metadata, doc_number, doc_title));
                }
            }
        } else {
            // When the availability check failed, its status and message are passed through
            // unchanged. No settings are read and no search is made.
            result.ws_status = availability.ws_status;
            result.ws_message = availability.ws_message;
        }
        // On the success path ws_status is never assigned here, so the caller sees whatever value
        // result already held.
        return result;
    }
}
