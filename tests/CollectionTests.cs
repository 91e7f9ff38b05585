/*
 * Checks the collection types through their public calls: KeyList and KeyStringList as ordered
 * key-value lists with events, the typed lists and NumberComparer. Each test builds its own lists,
 * so no state passes between tests. The asserts fix the rules a change must keep: the order of
 * events, which handler exceptions reach the caller and which are only traced, how a write past
 * the end pads, and when a repeated key or string is dropped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TORVITRO.Collections;
using TORVITRO.Drawing;
using Xunit;

namespace Tests
{
	/// <summary>KeyList and KeyStringList, the typed lists and NumberComparer.</summary>
	public class CollectionTests
	{
		[Fact]
		public void KeyListKeepsOrderedPairsAndRaisesItsEvents()
		{
			KeyList list = new KeyList();
			List<string> events = new List<string>();
			list.AddElement += (s, e) => events.Add("add " + e.Key + " " + e.Index);
			list.RemoveElement += (s, e) => events.Add("remove " + e.Key + " " + e.Index);
			list.SetElement += (s, e) => events.Add("set " + e.Key + " " + e.Value + " " + e.Previous);
			// Vetoes any write of 0 by setting Cancel rather than throwing, so the write is
			// skipped without an exception.
			list.SettingElement += (s, e) => e.Cancel = e.Value.Equals(0);
			list.SortEvent += (s, e) => events.Add("sort");
			list.Add("a", 1);
			list.Add("b", 2);
			// Writing through the key indexer to a key not yet present adds it, so this raises
			// AddElement with index 2, not SetElement.
			list["c"] = 3;
			Assert.Equal(2, list["b"]);
			Assert.Equal(2, list[1]);
			Assert.Null(list[9]);
			Assert.Equal("b", list.GetKey(1));
			// The cast picks the overload that searches by value, and the value 3 belongs to key
			// c; as an int, 3 would be read as a position, as 1 is above.
			Assert.Equal("c", list.GetKey((object)3));
			Assert.Equal(2, list.IndexOf("c"));
			Assert.True(list.Exists("a"));

			// Vetoed by the SettingElement handler, so a keeps 1 and no set event is recorded.
			list["a"] = 0;
			Assert.Equal(1, list["a"]);
			list[0] = 5;
			list["a"] = 5;
			list["b"] = 6;
			list.Move("a", 2);
			Assert.Equal(new object[] { "b", "c", "a" }, list.Keys);
			Assert.Equal(new object[] { 6, 3, 5 }, list.Values);
			list.Remove("c");
			// Removing a missing key is no error; the expected events show RemoveElement still
			// fires for it, with index -1.
			list.Remove("z");
			list.Sort();
			// The expected list is the whole event order: four writes to a and b give only two set
			// events, and both removals fire before the sort.
			Assert.Equal(new[] { "add a 0", "add b 1", "add c 2", "set a 5 1", "set b 6 ", "remove c 1", "remove z -1", "sort" }, events);

			List<object> values = new List<object>();
			// Enumerating the clone yields values only, here b's 6 then a's 5.
			foreach (object o in list.Clone())
				values.Add(o);
			Assert.Equal(new object[] { 6, 5 }, values);
			Assert.Equal(5, list.Last());

			using (Captured trace = new Captured())
			{
				// A throwing SetElement handler does not stop the write: KeyList still stores 7,
				// and the exception goes to the trace under KeyList.SetElement instead of reaching
				// the caller.
				list.SetElement += (s, e) => { throw new InvalidOperationException("handler"); };
				list["b"] = 7;
				Assert.Equal(7, list["b"]);
				Assert.Contains("KeyList.SetElement: handler", trace.Text.ToString());
			}

			KeyStringList strings = new KeyStringList();
			strings["b"] = "1";
			strings["A"] = "2";
			strings["b"] = "3";
			// The second write to b replaced its value rather than adding a key; SortKeys then
			// carries each value along with its key.
			strings.SortKeys();
			Assert.Equal(new[] { "A", "b" }, strings.Keys);
			Assert.Equal(new[] { "2", "3" }, strings.Values);
			Assert.Equal("3", strings[1]);
			Assert.Null(strings["z"]);
		}

		[Fact]
		public void TypedListsKeepTheirRules()
		{
			// Constructed with true, the list refuses repeats: the second Add returns -1 and
			// raises neither Adding nor Added.
			StringList strings = new StringList(true);
			List<string> events = new List<string>();
			strings.Adding += (s, e) => events.Add("adding " + e.Element);
			strings.Added += (s, e) => events.Add("added " + e.Element);
			strings.Removing += (s, e) => events.Add("removing " + e.Element);
			strings.Removed += (s, e) => events.Add("removed " + e.Element);
			strings.Setting += (s, e) => events.Add("setting " + e.Element);
			strings.Setted += (s, e) => events.Add("setted " + e.Element);
			Assert.Equal(0, strings.Add("b"));
			Assert.Equal(-1, strings.Add("b"));
			strings[0] = "c";
			strings.Remove("c");
			Assert.Equal(new[] { "adding b", "added b", "setting c", "setted c", "removing c", "removed c" }, events);
			Assert.Equal("Empty", strings.ToString());

			// AddRange stores null as an empty string and drops the repeated b, so the sort leaves
			// three items.
			strings.AddRange("b", null, "A", "b");
			strings.Sort();
			Assert.Equal(new object[] { "", "A", "b" }, strings.ToArray());
			Assert.Equal("Ab", strings.ToString());
			// Writing at Count appends.
			strings[3] = "z";
			// Pull and Push work at the end of the list: Pull removes the z just appended.
			Assert.Equal("z", strings.Pull());
			strings.Push("y");
			Assert.Equal("y", strings.RemoveLast());
			Assert.Equal("", strings.RemoveFirst());
			Assert.Equal("A", strings.First());
			Assert.Equal("b", strings.Last());
			Assert.True(strings.Exists("b"));
			Assert.Equal("b", strings.GetAt(1));
			Assert.Equal(1, strings.IndexOf("b"));
			strings.Clear();
			Assert.Null(strings.RemoveLast());

			Int32List ints = new Int32List();
			ints.AddRange(3, 1, 2);
			ints.Sort();
			Assert.Equal(new[] { 1, 2, 3 }, new[] { ints[0], ints[1], ints[2] });
			Int64List longs = new Int64List();
			longs.AddRange(3L, 1L);
			longs.Sort();
			Assert.Equal(1L, longs.First());
			FloatList floats = new FloatList();
			floats.AddRange(2.5f, -1f);
			floats.Sort();
			Assert.Equal(2.5f, floats.Last());
			DoubleList doubles = new DoubleList();
			doubles.AddRange(2.5, -1.0);
			doubles.Sort();
			Assert.Equal(-1.0, doubles[0]);
			DecimalList decimals = new DecimalList();
			decimals.Add(5m);
			decimals[1] = 2m;
			decimals.Sort();
			Assert.Equal(new[] { 2m, 5m }, new[] { decimals.First(), decimals.Last() });
			DateTimeList dates = new DateTimeList();
			// There is no Sort here, so the dates keep their insertion order and the earlier date
			// comes last.
			dates.AddRange(new[] { new DateTime(2001, 1, 1), new DateTime(2000, 1, 1) });
			Assert.Equal(new DateTime(2000, 1, 1), dates.Last());

			PointList points = new PointList();
			points[0] = new Point(1, 2);
			Assert.Equal(new[] { new Point(1, 2) }, points.Array());
			PointFList pointFs = new PointFList();
			pointFs.Add(new PointF(1, 2));
			Assert.Equal(new[] { new PointF(1, 2) }, pointFs.Clone().Array());
			PointDList pointDs = new PointDList();
			pointDs.Add(1.5, 2);
			Assert.Equal(new PointD(1.5, 2), pointDs.Array()[0]);

			ObjectList objects = new ObjectList();
			objects.Add(2);
			objects.Add(1);
			// The handler reorders the items through the indexer while the sort event runs.
			objects.SortEvent += (s, e) => { object o = objects[0]; objects[0] = objects[1]; objects[1] = o; };
			objects.Sort();
			Assert.Equal(new object[] { 1, 2 }, objects.ToArray());
		}

		[Fact]
		public void KeyListAddsRepeatedKeysOnlyWhenAskedAndNeverOnAHandlerError()
		{
			KeyList list = new KeyList();
			// With false the repeated key a goes in; with true the third a is dropped, so the
			// first two pairs keep their values 1 and 2.
			list.Add("a", 1, false);
			list.Add("a", 2, false);
			list.Add("a", 3, true);
			// AddRange adds keys without values, so b gets null, and with true the second b is
			// dropped.
			list.AddRange(new object[] { "b", "b" }, true);
			Assert.Equal(new object[] { "a", "a", "b" }, list.Keys);
			Assert.Equal(new object[] { 1, 2, null }, list.Clone().Values);

			list.SettingElement += (s, e) => { throw new InvalidOperationException("veto"); };
			// Unlike a SetElement handler's exception on KeyList, one from SettingElement reaches
			// the caller, and the list keeps its three entries.
			Assert.Throws<InvalidOperationException>(() => list["b"] = 4);
			Assert.Equal(3, list.Count);

			KeyStringList strings = new KeyStringList();
			strings["k"] = "1";
			strings.SetElement += (s, e) => { throw new InvalidOperationException("handler"); };
			// On KeyStringList a SetElement exception does reach the caller, but only after the
			// new value is stored.
			Assert.Throws<InvalidOperationException>(() => strings["k"] = "2");
			Assert.Equal(new[] { "k" }, strings.Keys);
			Assert.Equal("2", strings["k"]);
		}

		[Fact]
		public void TypedIndexersPadUpToAnIndexPastTheEnd()
		{
			StringList strings = new StringList();
			strings[2] = "c";
			// Writing past the end fills the gap with each type's empty value: empty strings here,
			// zeros, DateTime.MinValue or Empty points below.
			Assert.Equal(new object[] { "", "", "c" }, strings.ToArray());
			ObjectList objects = new ObjectList();
			objects[2] = "c";
			Assert.Equal(new object[] { 0, 0, "c" }, objects.ToArray());
			Int32List ints = new Int32List();
			ints[2] = 7;
			Assert.Equal(0, ints[1]);
			Int64List longs = new Int64List();
			longs[2] = 7L;
			Assert.Equal(0L, longs[1]);
			FloatList floats = new FloatList();
			floats[2] = 7f;
			Assert.Equal(0f, floats[1]);
			DoubleList doubles = new DoubleList();
			doubles[2] = 7.0;
			Assert.Equal(0.0, doubles[1]);
			DecimalList decimals = new DecimalList();
			decimals[2] = 7m;
			Assert.Equal(0m, decimals[1]);
			DateTimeList dates = new DateTimeList();
			dates[2] = new DateTime(2000, 1, 1);
			Assert.Equal(DateTime.MinValue, dates[1]);
			PointList points = new PointList();
			points[2] = new Point(1, 2);
			Assert.Equal(new[] { Point.Empty, Point.Empty, new Point(1, 2) }, points.Array());
			PointFList pointFs = new PointFList();
			pointFs[2] = new PointF(1, 2);
			Assert.Equal(new[] { PointF.Empty, PointF.Empty, new PointF(1, 2) }, pointFs.Array());
			PointDList pointDs = new PointDList();
			pointDs[2] = new PointD(1, 2);
			Assert.Equal(new[] { PointD.Empty, PointD.Empty, new PointD(1, 2) }, pointDs.Array());
		}

		[Fact]
		public void NumberComparerComparesBoxesOfTheSameType()
		{
			NumberComparer c = new NumberComparer();
			Assert.Equal(0, c.Compare(1, 1));
			Assert.Equal(-1, c.Compare(1, 2));
			Assert.Equal(1, c.Compare(2L, 1L));
			Assert.Equal(1, c.Compare(2.5, 1.5));
			Assert.Equal(-1, c.Compare(1m, 2m));
			Assert.Equal(0, c.Compare((short)3, (short)3));
			// Values that are not numbers compare as equal rather than throwing.
			Assert.Equal(0, c.Compare("a", "b"));
			// Boxes of different numeric types are not converted: int against long throws.
			Assert.Throws<InvalidCastException>(() => c.Compare(1, 2L));
		}
	}
}
