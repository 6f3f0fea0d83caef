/*
 * Converts a PBAny to c__n_elrilin_addrequest. An unbounded any-array is loaded into a new
 * instance, which is returned only if FromUnboundedAnyArray gives a positive result and is null
 * otherwise; any other value is cast directly.
 */
using Sybase.PowerBuilder;

public partial class c__n_elrilin_addrequest : PBNonVisualObject {
    public static explicit operator c__n_elrilin_addrequest(PBAny v) {
        if (v.Value is PBUnboundedAnyArray) {
            PBUnboundedAnyArray a = (PBUnboundedAnyArray)v.Value;
            c__n_elrilin_addrequest o = new c__n_elrilin_addrequest();
            if (o.FromUnboundedAnyArray(a) > 0)
                return o;
            return null;
        }
        return (c__n_elrilin_addrequest)v.Value;
    }
}
