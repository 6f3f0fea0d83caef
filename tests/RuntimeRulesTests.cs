// The rules the operations rest on: the 4GL's null and string rules, its arrays and dates as the runtime stand-in
// gives them, and the rewrite of the SQL Server dialect for PostgreSQL.
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Xunit;
using SF = Sybase.PowerBuilder.PBSystemFunctions;

namespace Traveller.Tests
{
	/// <summary>
	/// Without a collection attribute this class uses neither the host nor a database, and it may
	/// run in parallel with other classes.
	/// </summary>
	public class RuntimeRulesTests
	{
		[Fact]
		public void A_null_spreads_through_arithmetic_and_no_comparison_with_it_holds()
		{
			PBString none = PBString.Null;
			// DefaultValue is an ordinary value (0, as asserted below), and only SetNull makes it
			// null.
			PBLong nothing = PBLong.DefaultValue;
			nothing.SetNull();
			// Concatenating or adding a null gives null, so the "x" and the 1 are lost.
			Assert.True((bool)SF.IsNull(none + "x"));
			Assert.True((bool)SF.IsNull(nothing + 1));
			Assert.False(none == "x");
			Assert.False(none != "x");
			// A comparison with null is never true, so a null is neither below 1 nor at least 1.
			Assert.False(nothing < 1 || nothing >= 1);
			Assert.Equal("", PBString.DefaultValue.Value);
			Assert.Equal(0, (int)PBLong.DefaultValue);
		}

		[Fact]
		public void A_variable_declared_by_default_holds_its_types_initial_value()
		{
			// default(...) behaves as the type's initial value rather than null, so it adds,
			// concatenates and converts normally.
			PBLong count = default(PBLong);
			PBString text = default(PBString);
			Assert.True(count == 0);
			Assert.Equal(1, (int)(count + 1));
			Assert.False((bool)SF.IsNull((PBDecimal)count));
			Assert.Equal("x", (text + "x").Value);
		}

		[Fact]
		public void Numbers_convert_as_the_4GL_assigns_them()
		{
			PBInt i = new PBLong(70000);
			PBLong l = new PBDecimal(2.5m);
			// Assigning a long to an int wraps like a 16-bit cast: 70000 becomes 70000 - 65536 =
			// 4464.
			Assert.Equal(unchecked((short)70000), (short)i);
			// Assigning a decimal to a long rounds, so 2.5 becomes 3.
			Assert.Equal(3, (int)l);
			// 7 / 2 gives 3.5, which rounds to 4 when taken as a long.
			Assert.Equal(4, (int)(PBLong)(new PBLong(7) / 2));
			// Long() ignores the spaces around the digits.
			Assert.Equal(new PBLong(12), SF.Long(new PBString(" 12 ")));
		}

		[Fact]
		public void Strings_count_from_one()
		{
			PBString s = "Elrilin";
			// Positions start at 1, so start 3 with length 3 of "Elrilin" gives "ril". A start
			// beyond the end gives an empty string rather than an error.
			Assert.Equal("ril", SF.Mid(s, 3, 3).Value);
			Assert.Equal("", SF.Mid(s, 20, 3).Value);
			Assert.Equal(3, (int)SF.Pos(s, "ril"));
			Assert.Equal(0, (int)SF.Pos(s, "x"));
			// Starting at 5 skips the "i" at 4 and finds the one at 6.
			Assert.Equal(6, (int)SF.Pos(s, "i", 5));
			// Characters 3 and 4, "ri", are replaced by "XX".
			Assert.Equal("ElXXlin", SF.Replace(s, 3, 2, "XX").Value);
			Assert.Equal("lin", SF.Right(s, 3).Value);
			// A letter after a hyphen or a space starts a new capitalised word, while one after an
			// apostrophe stays lower case, so the result is "O'neil".
			Assert.Equal("Mary-Jane O'neil", SF.WordCap("MARY-JANE O'NEIL").Value);
		}

		[Fact]
		public void Unbounded_arrays_grow_and_bounded_arrays_keep_their_bounds()
		{
			var names = new PBUnboundedStringArray();
			// Writing past the upper bound, as to index 4, grows the array. Elements never written
			// hold the initial value, so element 1 reads as empty.
			names[names.Extend(2)] = "b";
			names[4] = "d";
			Assert.Equal(4, (int)SF.UpperBound(names));
			Assert.Equal("", names[1].Value);
			Assert.Equal("d", names[4].Value);

			var week = new PBBoundedLongArray(new PBArray.ArrayBounds(new[] { 1, 7 }));
			week[7] = 70;
			Assert.Equal(70, (int)week[7]);
			// A bounded 1..7 array throws the runtime error at index 8 instead of growing.
			Assert.Throws<PBRuntimeErrorE>(() => week[8] = 1);

			var copy = new PBUnboundedStringArray();
			// AssignFrom copies the elements, so changing the copy leaves names untouched.
			copy.AssignFrom(names);
			copy[4] = "changed";
			Assert.Equal("d", names[4].Value);
		}

		[Fact]
		public void A_copied_structure_owns_the_structures_in_its_arrays()
		{
			var list = new c__address_types_list();
			var entry = (c__address_types_details)list.address_types_det[list.address_types_det.Extend(1)];
			entry.address_type.AssignFrom("A");
			// PBClone also copies the structures held in the array, so renaming the original entry
			// to "B" leaves the copy at "A".
			var copy = (c__address_types_list)SF.PBClone(list);
			entry.address_type.AssignFrom("B");
			Assert.Equal("A", ((c__address_types_details)copy.address_types_det[1]).address_type.Value);
		}

		[Fact]
		public void Dates_move_by_days_and_format_with_the_4GL_masks()
		{
			var d = new PBDate(new DateTime(2026, 12, 31));
			// Two days from a year's last day lands in the next year. DaysAfter is negative (-30)
			// when the second date is earlier.
			Assert.Equal(new DateTime(2027, 1, 2), ((DateTime)SF.RelativeDate(d, 2)).Date);
			Assert.Equal(-30, (int)SF.DaysAfter(d, new PBDate(new DateTime(2026, 12, 1))));
			Assert.Equal(5, (int)SF.DayNumber(d));
			// After hh, the mask mm means minutes, which gives 09:05.
			Assert.Equal("31/12/2026 09:05", SF.String(new PBDateTime(new DateTime(2026, 12, 31, 9, 5, 0)), "dd/mm/yyyy hh:mm").Value);
		}

		[Fact]
		public void The_SQL_Server_dialect_is_rewritten_where_no_function_can_express_it()
		{
			// "top 1" becomes a trailing LIMIT 1 and "with (nolock)" is dropped; the regex allows
			// the whitespace these removals leave behind.
			var top = SqlRewrite.Rewrite("select top 1 address_id from sr_new_address with (nolock) where a = ?");
			Assert.Matches(@"^select\s+address_id from sr_new_address\s+where a = \? LIMIT 1$", top);
			// The dbo. prefix is removed, and the dateadd unit becomes a quoted string.
			Assert.Equal("select dateadd('dd', 1, getdate()) from p_insertrequest",
				SqlRewrite.Rewrite("select dateadd(dd, 1, getdate()) from dbo.p_insertrequest"));
			// convert to varchar with no length becomes a cast to varchar(30).
			Assert.Contains("CAST(x AS varchar(30))", SqlRewrite.Rewrite("select convert(varchar, x) from t"));
			// Quoted text is left as written, while like becomes a case-insensitive ILIKE under
			// the default collation.
			Assert.Equal("select 'top 1 with (nolock)' from t where n COLLATE \"default\" ILIKE ?", SqlRewrite.Rewrite("select 'top 1 with (nolock)' from t where n like ?"));
		}
	}
}
