// Runtime stand-in (see README): objects reached by late binding (COM objects, a DataStore's .Object). Subclasses
// say what a property read, a property write and a method call do.
namespace Sybase.PowerBuilder
{
	public partial class PBExtObject : PBNonVisualObject
	{
		protected virtual object GetProperty(string name, PBUnboundedLongArray index) => null;
		protected virtual void SetProperty(string name, PBUnboundedLongArray index, object value) { }
		protected virtual object Invoke(string name, PBUnboundedAnyArray args) => null;

		public PBAny __invoke_method(string name, PBUInt kind, PBUnboundedAnyArray args, PBBoolean isEvent) => new PBAny(Invoke(name, args ?? new PBUnboundedAnyArray()));
		public PBAny this[string name, PBUInt kind, PBUnboundedLongArray index, PBBoolean flag] { get => new PBAny(GetProperty(name, index)); set => SetProperty(name, index, value); }
		public PBAny this[string name, PBUInt kind, PBUnboundedLongArray index] { get => new PBAny(GetProperty(name, index)); set => SetProperty(name, index, value); }
		public PBAny this[string name, PBBoolean flag] { get => new PBAny(GetProperty(name, null)); set => SetProperty(name, null, value); }
		public PBAny this[string name] { get => new PBAny(GetProperty(name, null)); set => SetProperty(name, null, value); }
	}
}
