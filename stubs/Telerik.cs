// A small working replacement of the Telerik grid and chart controls: they filter their items and print what they show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls.Charting;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Telerik.Windows.Data
{
    /// <summary>
    /// There are only four operators here; Telerik's FilterOperator also has IsLessThanOrEqualTo,
    /// Contains, StartsWith and others.
    /// </summary>
    public enum FilterOperator { IsEqualTo, IsNotEqualTo, IsLessThan, IsGreaterThan }

    public interface IFilterDescriptor { }

    public class FilterDescriptor : IFilterDescriptor
    {
        public string Member { get; set; }
        public FilterOperator Operator { get; set; }
        public object Value { get; set; }
        public Type MemberType { get; set; }

        public bool Passes(object item)
        {
            var order = Comparer.Default.Compare(item.GetType().GetProperty(Member).GetValue(item), Value);
            return Operator switch
            {
                FilterOperator.IsEqualTo => order == 0,
                FilterOperator.IsNotEqualTo => order != 0,
                FilterOperator.IsLessThan => order < 0,
                _ => order > 0,
            };
        }

        internal static string Show(IEnumerable items, IEnumerable<FilterDescriptor> filters) =>
            string.Join(", ", items.Cast<object>().Where(item => filters.All(f => f.Passes(item)))
                .Select(item => string.Join(" ", item.GetType().GetProperties().Select(p => p.GetValue(item)))));
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewFilteredEventArgs : EventArgs
    {
        public IEnumerable<IFilterDescriptor> Added { get; init; }
        public IEnumerable<IFilterDescriptor> Removed { get; init; }
    }
}

namespace Telerik.Windows.Controls.Charting
{
    public class BarSeriesDefinition { }

    public class ChartFilterDescriptor : FilterDescriptor { }
}

namespace Telerik.Windows.Controls
{
    public class RadGridView : UIElement
    {
        readonly List<FilterDescriptor> filters = new List<FilterDescriptor>();
        public IEnumerable ItemsSource { get; set; }
        public event EventHandler<GridViewFilteredEventArgs> Filtered;

        /// <summary>
        /// A typed line takes the place of Telerik's filtering UI. Each line toggles one filter, so
        /// a repeated line removes the matching filter, and Filtered reports the change.
        /// </summary>
        public override void OnTextInput(string text)
        {
            var words = text.Split(' ', 3);
            var type = ItemsSource.Cast<object>().First().GetType().GetProperty(words[0]).PropertyType;
            var filter = new FilterDescriptor { Member = words[0], Operator = Enum.Parse<FilterOperator>(words[1]), Value = Convert.ChangeType(words[2], type), MemberType = type };
            var set = filters.Find(f => f.Member == filter.Member && f.Operator == filter.Operator && f.Value.Equals(filter.Value));
            if (set == null) filters.Add(filter); else filters.Remove(set);
            IFilterDescriptor[] changed = { set ?? filter }, none = { };
            Filtered?.Invoke(this, new GridViewFilteredEventArgs { Added = set == null ? changed : none, Removed = set == null ? none : changed });
        }

        public override string ToString() => "grid: " + FilterDescriptor.Show(ItemsSource, filters);
    }

    public class RadChart : UIElement
    {
        public IEnumerable ItemsSource { get; set; }
        public BarSeriesDefinition DefaultSeriesDefinition { get; set; }
        public List<ChartFilterDescriptor> FilterDescriptors { get; } = new List<ChartFilterDescriptor>();

        /// <summary>
        /// The chart prints its filtered items as text rather than drawing bars, and
        /// DefaultSeriesDefinition is never read.
        /// </summary>
        public override string ToString() => "chart: " + FilterDescriptor.Show(ItemsSource, FilterDescriptors);
    }
}
