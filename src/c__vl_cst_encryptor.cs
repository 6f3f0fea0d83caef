/*
 * Encrypts and decrypts text with a repeating key by shifting character codes. of_set adds the
 * code of the key character at a cycling key position to each input code and wraps the sum down by
 * 255. of_decrypt subtracts the same key code and wraps the difference up by 255. The key, the
 * last plain text and the last encrypted text are instance fields that both directions share. A
 * key set through of_setkey or a two-argument overload therefore stays in force for later calls,
 * and the getters return whatever the last call left.
 */
using Sybase.PowerBuilder;

[PBGroupAttribute("vl_cst_encryptor", PBGroupType.UserObject, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__vl_cst_encryptor : PBNonVisualObject {
    /// <summary>
    /// Walks the input left to right and pairs the character at each position with the key
    /// character at the current key position. It builds is_encrypted one character at a time and
    /// returns it.
    /// </summary>
    [PBFunctionAttribute("of_set", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString of_set(PBString thestr){
        PBString ls_return=PBString.DefaultValue;
        PBString ls_encrypted=PBString.DefaultValue;
        PBInt li_pos_raw=PBInt.DefaultValue;
        PBInt li_pos_encrypt=PBInt.DefaultValue;
        PBInt li_len_raw=PBInt.DefaultValue;
        PBInt li_len_key=PBInt.DefaultValue;
        PBInt li_num_r=PBInt.DefaultValue;
        PBInt li_num_k=PBInt.DefaultValue;
        // Kept on the instance so that of_getraw returns the plain text given to the last of_set
        // call.
        is_raw=thestr;
        // Despite its name, li_pos_raw indexes the key here; it starts at the first key character
        // and cycles.
        li_pos_raw=new PBInt(1);
        li_len_key=(PBInt)PBSystemFunctions.Len(this.is_key);
        li_len_raw=(PBInt)PBSystemFunctions.Len(this.is_raw);
        // Cleared first so that each call starts from an empty result; an empty input skips the
        // loop and returns this empty string.
        is_encrypted=new PBString("");
        for (li_pos_encrypt=new PBInt(1);(bool)(li_pos_encrypt<=li_len_raw);li_pos_encrypt+=(PBInt)(short)1){
            // Right with length len - pos + 1 is the suffix that starts at pos, so AscA yields the
            // code of the character at pos; for a 5-character text at pos 2 the suffix has 4
            // characters.
            li_num_r=PBSystemFunctions.AscA(PBSystemFunctions.Right(this.is_raw,(PBLong)li_len_raw-(PBLong)li_pos_encrypt+(PBLong)new PBInt(1)));
            li_num_k=PBSystemFunctions.AscA(PBSystemFunctions.Right(this.is_key,(PBLong)li_len_key-(PBLong)li_pos_raw+(PBLong)new PBInt(1)));
            li_num_r+=li_num_k;
            // Brings sums above 255 back into range; for example 'A' (65) plus key code 200 gives
            // 265, which is reduced once to 10, while a sum of exactly 255 stays 255.
            while ((bool)((PBLong)li_num_r>(PBLong)new PBInt(255))){
                if ((bool)((PBLong)li_num_r>(PBLong)new PBInt(255))){
                    li_num_r = (PBInt)((PBLong)li_num_r-(PBLong)new PBInt(255));
                }
            }
            ls_return=(PBString)PBSystemFunctions.CharA((PBAny)li_num_r);
            this.is_encrypted+=ls_return;
            li_pos_raw++;
            // The key length is read again on each pass; past the key's end the position restarts
            // at 1, so a 3-character key is used at positions 1,2,3,1,2,3.
            if ((bool)((PBLong)li_pos_raw>PBSystemFunctions.Len(this.is_key))){
                li_pos_raw=new PBInt(1);
            }
        }
        return this.is_encrypted;
    }
    /// <summary>
    /// Returns is_raw, which holds the input of the last of_set call or the output of the last
    /// of_decrypt call.
    /// </summary>
    [PBFunctionAttribute("of_getraw", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString of_getraw(){
        return this.is_raw;
    }
    /// <summary>
    /// Returns is_encrypted, which holds the output of the last of_set call or the input given to
    /// the last of_decrypt call.
    /// </summary>
    [PBFunctionAttribute("of_getencrypted", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString of_getencrypted(){
        return this.is_encrypted;
    }
    /// <summary>
    /// Mirrors of_set with the same key cycle: the key code is subtracted from each character's
    /// code, and the results build up is_raw, which is also returned.
    /// </summary>
    [PBFunctionAttribute("of_decrypt", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString of_decrypt(PBString thestr){
        PBString ls_return=PBString.DefaultValue;
        PBString ls_raw=PBString.DefaultValue;
        PBInt li_pos_raw=PBInt.DefaultValue;
        PBInt li_pos_encrypt=PBInt.DefaultValue;
        PBInt li_len_raw=PBInt.DefaultValue;
        PBInt li_len_key=PBInt.DefaultValue;
        PBInt li_num_r=PBInt.DefaultValue;
        PBInt li_num_k=PBInt.DefaultValue;
        is_encrypted=thestr;
        li_pos_encrypt=new PBInt(1);
        li_len_key=(PBInt)PBSystemFunctions.Len(this.is_key);
        li_len_raw=(PBInt)PBSystemFunctions.Len(this.is_encrypted);
        // Cleared so that output from an earlier call is not appended to.
        is_raw=new PBString("");
        for (li_pos_raw=new PBInt(1);(bool)(li_pos_raw<=li_len_raw);li_pos_raw+=(PBInt)(short)1){
            li_num_r=PBSystemFunctions.AscA(PBSystemFunctions.Right(this.is_encrypted,PBSystemFunctions.Len(this.is_encrypted)-(PBLong)li_pos_raw+(PBLong)new PBInt(1)));
            // Here li_pos_encrypt is the key position, playing the role that li_pos_raw plays in
            // of_set.
            li_num_k=PBSystemFunctions.AscA(PBSystemFunctions.Right(this.is_key,PBSystemFunctions.Len(this.is_key)-(PBLong)li_pos_encrypt+(PBLong)new PBInt(1)));
            li_num_r-=li_num_k;
            // Wraps negative differences up by 255; tracing the of_set example, 10 minus 200 gives
            // -190, and adding 255 gives back 65 ('A').
            while ((bool)((PBLong)li_num_r<(PBLong)new PBInt(0))){
                if ((bool)((PBLong)li_num_r<(PBLong)new PBInt(0))){
                    li_num_r = (PBInt)((PBLong)li_num_r+(PBLong)new PBInt(255));
                }
            }
            ls_raw=(PBString)PBSystemFunctions.CharA((PBAny)li_num_r);
            this.is_raw+=ls_raw;
            li_pos_encrypt++;
            if ((bool)((PBLong)li_pos_encrypt>PBSystemFunctions.Len(this.is_key))){
                li_pos_encrypt=new PBInt(1);
            }
        }
        ls_return=this.is_raw;
        return ls_return;
    }
    /// <summary>
    /// Swaps in the new key and returns the one it replaced, so a caller can restore it.
    /// </summary>
    [PBFunctionAttribute("of_setkey", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString of_setkey(PBString thekey){
        PBString ls_oldkey=PBString.DefaultValue;
        ls_oldkey=this.is_key;
        this.is_key=thekey;
        return ls_oldkey;
    }
    /// <summary>
    /// Stores the key on the instance before encrypting, so it stays in effect for later
    /// one-argument calls.
    /// </summary>
    [PBFunctionAttribute("of_set", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString of_set(PBString thetext, PBString thekey){
        this.of_setkey(thekey);
        return this.of_set(thetext);
    }
    /// <summary>
    /// Like the encrypting overload, this leaves the given key set for later calls.
    /// </summary>
    [PBFunctionAttribute("of_decrypt", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString of_decrypt(PBString thetext, PBString thekey){
        this.of_setkey(thekey);
        return this.of_decrypt(thetext);
    }
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "is_raw", null, "vl_cst_encryptor", null, null, Sybase.PowerBuilder.PBModifier.Public, "")]
    public PBString is_raw=PBString.DefaultValue;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "is_encrypted", null, "vl_cst_encryptor", null, null, Sybase.PowerBuilder.PBModifier.Public, "")]
    public PBString is_encrypted=PBString.DefaultValue;
    /// <summary>
    /// This key is used until of_setkey or a two-argument overload replaces it.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "is_key", null, "vl_cst_encryptor", "KEY_PLACEHOLDER", typeof(Sybase.PowerBuilder.PBString), Sybase.PowerBuilder.PBModifier.Public, "is_key = \"KEY_PLACEHOLDER\"")]
    public PBString is_key=new PBString("KEY_PLACEHOLDER");
    public c__vl_cst_encryptor() : base() {
        this._init();
    }
    /// <summary>
    /// A PBAny holding an unbounded any-array is unpacked into a new instance through
    /// FromUnboundedAnyArray, which gives null when that returns zero or less; any other value is
    /// cast directly.
    /// </summary>
    public static explicit operator c__vl_cst_encryptor(PBAny v) {
        if (v.Value is PBUnboundedAnyArray) {
            PBUnboundedAnyArray a=(PBUnboundedAnyArray)v.Value;
            c__vl_cst_encryptor s=new c__vl_cst_encryptor();
            if (s.FromUnboundedAnyArray(a)>0) { 
                return s;
            } else {
                return null;
            }
        } else {
            return (c__vl_cst_encryptor)v.Value;
        }
    }
    /// <summary>
    /// The constructor event is raised only after base creation completes.
    /// </summary>
    [Sybase.PowerBuilder.PBEventAttribute("create")]
    public override void create() {
        base.create();
        this.TriggerEvent(new PBString("constructor"));
    }
    /// <summary>
    /// Mirrors create: the destructor event is raised before the base teardown.
    /// </summary>
    [Sybase.PowerBuilder.PBEventAttribute("destroy")]
    public override void destroy() {
        this.TriggerEvent(new PBString("destructor"));
        base.destroy();
    }
}
