using System;
using System.Linq;
using System.Reflection;
using Xunit;
namespace Traveller.Tests
{
	[Collection("host")]
	public class ActDebugTests
	{
		public static string Trace(string op, params object[] args)
		{
			var t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } }).First(x => x.Name == "c__ws_elrilin_action");
			Sybase.PowerBuilder.PBSessionBase.CurrentBase = new Sybase.PowerBuilder.Web.PBSession();
			var target = Sybase.PowerBuilder.PBSessionBase.CurrentBase.CreateInstance(t);
			var m = t.GetMethod(op);
			try { return m.Invoke(target, args)?.ToString(); }
			catch (TargetInvocationException e) { return e.InnerException.ToString(); }
		}
	}
}
