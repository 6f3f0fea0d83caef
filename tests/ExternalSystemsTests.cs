// Outside systems through the host: the property database (propsys, vendor P), the asset database (assetsys) and
// the document systems. Rows in the range 950000-959999, codes EXT.., users ext..; each test deletes its own rows
// first and in finally.
using System;
using System.Collections.Specialized;
using System.Linq;
using Xunit;

namespace Traveller.Tests
{
	[Collection("host")]
	public class ExternalSystemsTests
	{
		static void Prop(string sql, params object[] values) => Db.On("propsys", sql, values);

		/// <summary>A property in the property database: 12 EXTON STREET, EXTVILLE 3999, property 950001, address 950001.</summary>
		static void AddProperty()
		{
			RemoveProperty();
			Prop("insert into nuclocality (locality_ctr, locality_name, postcode) values (950001, 'EXTVILLE', '3999')");
			Prop("insert into nucstreet (street_no, street_name, locality_ctr) values (950001, 'EXTON STREET', 950001)");
			Prop("insert into nucproperty (property_no, assessment_no, property_type_desc, rate_analysis_desc, status, override_legal_description) values (950001, 'EXT-A-1', 'Residential', 'RA Ext', 'C', 'Lot 1 PS950001')");
			Prop("insert into nucaddress (address_ctr, property_no, street_no, house_no) values (950001, 950001, 950001, 12)");
		}

		static void RemoveProperty()
		{
			Prop("delete from nucaddress where address_ctr between 950000 and 959999");
			Prop("delete from nucproperty where property_no between 950000 and 959999");
			Prop("delete from nucstreet where street_no between 950000 and 959999");
			Prop("delete from nuclocality where locality_ctr between 950000 and 959999");
		}

		[Fact]
		public void Property_search_answers_the_property_from_the_property_database()
		{
			Db.AddUser("ext_prop", "pw1", "EXTPROP");
			AddProperty();
			try
			{
				var r = Db.Get("ws_traveller", "ws_get_property", new NameValueCollection {
					{ "user_id", "ext_prop" }, { "password", "pw1" }, { "address_id", "0" }, { "house_no", "12" },
					{ "street_name", "EXTON" }, { "street_type", "Street" }, { "locality_name", "extville" } });
				Assert.Equal("950001", Db.Field(r, "property_no"));
				Assert.Equal("EXT-A-1", Db.Field(r, "assessment_no"));
				Assert.Equal("Lot 1 PS950001", Db.Field(r, "legal_description"));
				Assert.Equal("Current", Db.Field(r, "status"));
				Assert.Equal("3999", Db.Field(r, "postcode"));
				Assert.Equal("EXTVILLE", Db.Field(r, "locality"));
				Assert.Equal("950001", Db.Field(r, "address_ctr"));
			}
			finally { RemoveProperty(); }
		}
	}
}
