/*
 * Checks the enum pickers and the integer range picker: the items they list, their default
 * selections and the value they return for the selected item. The range picker's list is expected
 * to be rebuilt each time its step or its ends change.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Common.Util;
using CommonWin.Controls.Standard.PickerControls;
using Xunit;

namespace Tests.CommonWin
{
	public class PickerTests
	{
		class MinutePicker : IntegerInRangePicker
		{
			/// <summary>
			/// Per the first assertion, the arguments 5, 20 and 5 give the list 5 to 20 in steps of
			/// 5.
			/// </summary>
			public MinutePicker() : base(5, 20, 5) { }
		}

		[Fact]
		public void EnumPickerOffersTheNamesOfItsEnumAndReturnsThePickedValue()
		{
			MonthPicker months = new MonthPicker();
			DayOfWeekPicker days = new DayOfWeekPicker();
			StatePicker states = new StatePicker();
			MonthPicker preset = new MonthPicker();
			// Selected before the form shows, to check the choice survives being placed on the
			// form.
			preset.SelectedIndex = preset.FindStringExact("June");
			StandardControlTests.OnForm(form =>
			{
				Assert.Equal(Months.June, preset.EnumSelected);
				Assert.Equal(Enum.GetNames(typeof(Months)), months.Items.Cast<object>().Select(o => o.ToString()));
				Assert.Equal(ComboBoxStyle.DropDownList, months.DropDownStyle);
				Assert.Equal(Months.January, months.EnumSelected);
				months.SelectedIndex = months.FindStringExact("March");
				Assert.Equal(Months.March, months.EnumSelected);
				Assert.Equal("March", months.NameOfEnumSelected);

				days.SelectedIndex = days.FindStringExact("Friday");
				Assert.Equal(DaysOfWeek.Friday, days.EnumSelected);
				// The states picker lists one item per value of States, with States.__ selected at
				// first.
				Assert.Equal(Enum.GetValues(typeof(States)).Length, states.Items.Count);
				Assert.Equal(States.__, states.EnumSelected);
			}, months, days, states, preset);
		}

		[Fact]
		public void IntegerInRangePickerOffersEveryStepFromTopToBottom()
		{
			MinutePicker picker = new MinutePicker();
			StandardControlTests.OnForm(form =>
			{
				Assert.Equal(new[] { "5", "10", "15", "20" }, picker.Items.Cast<object>().Select(o => o.ToString()));
				Assert.Equal("5", picker.Text);
				picker.SkipBetween = 10;
				// A step of 10 from 5 gives 5 and 15; 25 would pass the bottom value of 20.
				Assert.Equal(new[] { "5", "15" }, picker.Items.Cast<object>().Select(o => o.ToString()));
				picker.BottomValue = 35;
				Assert.Equal(new[] { "5", "15", "25", "35" }, picker.Items.Cast<object>().Select(o => o.ToString()));
				picker.TopValue = 45;
				// With TopValue 45 above BottomValue 35, the list is expected to be empty rather
				// than run backwards.
				Assert.Empty(picker.Items);
				picker.BottomValue = 55;
				Assert.Equal(new[] { "45", "55" }, picker.Items.Cast<object>().Select(o => o.ToString()));
			}, picker);
		}
	}
}
