using System;
using Sybase.PowerBuilder;
using Xunit;
using Xunit.Abstractions;
namespace Traveller.Tests
{
	[Collection("host")]
	public class ExtScratch
	{
		readonly ITestOutputHelper o; public ExtScratch(ITestOutputHelper o) { this.o = o; }
		[Fact]
		public void Run()
		{
			var op = Environment.GetEnvironmentVariable("EXT_OP");
			PBSessionBase.CurrentBase = new Sybase.PowerBuilder.Web.PBSession();
			var t = typeof(c__ws_traveller);
			var target = PBSessionBase.CurrentBase.CreateInstance(t);
			try
			{
				if (op == "prop") ((c__ws_traveller)target).ws_get_property(new PBString("ext_prop"), new PBString("pw1"), new PBLong(0), new PBString("12"), new PBString("EXTON"), new PBString("Street"), new PBString("extville"));
				if (op == "wo") { var rc = c__f_rs_create_workorder.f_rs_create_workorder(new PBLong(950010), new PBLong(950011), new PBString("EXTWO"), new PBString("W")); o.WriteLine(rc + " " + (string)c__traveller.GetCurrentApplication().sqlca.SQLErrText); }
				if (op == "animal") ((c__ws_traveller)target).ws_get_animal_details(new PBString("ext_prop"), new PBString("pw1"), new PBLong(950001));
			}
			catch (Exception e) { o.WriteLine(e.ToString()); throw; }
		}
	}
}
