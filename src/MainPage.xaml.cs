/*
 * Shows one list of eight students in both a grid and a bar chart, and keeps the chart's filters
 * in step with the grid's column filters. On each Filtered event, the first added FilterDescriptor
 * is copied into a new ChartFilterDescriptor. Then every chart filter whose Value and Member match
 * a removed grid filter is queued and removed after the loop, so the chart's collection is not
 * changed while it is being enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.Charting;
using Telerik.Windows.Data;

namespace SilverlightApplication13
{
    public partial class MainPage : UserControl
    {
    	/// <summary>
    	/// Holds chart filters marked for removal; the end of every Filtered event leaves it empty.
    	/// </summary>
    	private Queue<ChartFilterDescriptor> filtersToRemove = new Queue<ChartFilterDescriptor>();
        public MainPage()
        {
            InitializeComponent();
            this.RadGridView1.Filtered += new EventHandler<GridViewFilteredEventArgs>(this.RadGridView1_Filtered);
            var data = new List<Student>();
            data.Add(new Student("John", 3, 5));
            data.Add(new Student("James", 6, 6));
            data.Add(new Student("Bill", 2, 4));
            data.Add(new Student("Sam", 4, 6));
            data.Add(new Student("Maria", 5, 5));
            data.Add(new Student("Tanya", 6, 2));
            data.Add(new Student("Tim", 5, 3));
            data.Add(new Student("Tom", 2, 2));
            // Both controls share the same list instance, so a filter copied to the chart applies
            // to the same students the grid shows.
            RadGridView1.ItemsSource = data;
            RadChart1.ItemsSource = data;
            RadChart1.DefaultSeriesDefinition = new BarSeriesDefinition();
        }
        private void RadGridView1_Filtered(object sender, GridViewFilteredEventArgs e)
        {
            if (e.Added.Count() > 0)
            {
                // Only the first added item is copied; any further items added in the same event,
                // and added items that are not FilterDescriptor, are not passed to the chart.
                FilterDescriptor filterDescriptor = e.Added.First() as FilterDescriptor;
                if (filterDescriptor != null)
                {
                    ChartFilterDescriptor chartFilter = new ChartFilterDescriptor();
                    chartFilter.Member = filterDescriptor.Member;
                    chartFilter.Operator = filterDescriptor.Operator;
                    chartFilter.Value = filterDescriptor.Value;
                    chartFilter.MemberType = filterDescriptor.MemberType;

                    RadChart1.FilterDescriptors.Add(chartFilter);
                }
            }

            foreach (ChartFilterDescriptor chartFilter in RadChart1.FilterDescriptors)
            {
                foreach (FilterDescriptor member in e.Removed.OfType<FilterDescriptor>())
                {
                    // Operator is not compared, so on Mark_1 a chart filter "equals 5" and one
                    // "greater than 5" both match a removed grid filter on Mark_1 with value 5.
                    if (chartFilter.Value.Equals(member.Value) && chartFilter.Member.Equals(member.Member))
                        filtersToRemove.Enqueue(chartFilter);
                }
            }

            while (filtersToRemove.Count > 0)
            {
                RadChart1.FilterDescriptors.Remove(filtersToRemove.Dequeue());
            }
        }

        /// <summary>
        /// Row type bound by both controls: a name plus two integer marks.
        /// </summary>
        public class Student
        {
            public Student(string name, int mark_1, int mark_2)
            {
                Name = name;
                Mark_1 = mark_1;
                Mark_2 = mark_2;
            }
            public string Name { get; set; }
            public int Mark_1 { get; set; }
            public int Mark_2 { get; set; }
        }
    }
}
