/*
 * These tests run the application's entry point with scripted console lines and check the printed
 * grid and chart rows. They check that filters set and cleared in the grid reach the chart, and
 * that a line that fails is reported while later lines still filter.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class StartTests
{
    const string All = "John 3 5, James 6 6, Bill 2 4, Sam 4 6, Maria 5 5, Tanya 6 2, Tim 5 3, Tom 2 2";

    static string[] Start(params string[] lines)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(string.Join("\n", lines)));
        Console.SetOut(output);
        typeof(SilverlightApplication13.App).Assembly.EntryPoint.Invoke(null, null);
        return output.ToString().Split('\n');
    }

    [Fact]
    public void PrintsBothControlsWithAllStudents()
    {
        Assert.Equal(new[] { "grid: " + All, "chart: " + All, "" }, Start());
    }

    [Fact]
    public void ChartFollowsFiltersSetAndClearedInTheGrid()
    {
        // Skip(1) drops the chart printed at startup. The third line equals the first, so that
        // filter is removed again and only Name IsNotEqualTo Tim stays.
        var charts = Start("Mark_1 IsGreaterThan 3", "Name IsNotEqualTo Tim", "Mark_1 IsGreaterThan 3").Where(l => l.StartsWith("chart: ")).Skip(1);
        Assert.Equal(new[] {
            "chart: James 6 6, Sam 4 6, Maria 5 5, Tanya 6 2, Tim 5 3",
            "chart: James 6 6, Sam 4 6, Maria 5 5, Tanya 6 2",
            "chart: John 3 5, James 6 6, Bill 2 4, Sam 4 6, Maria 5 5, Tanya 6 2, Tom 2 2" }, charts);
    }

    [Fact]
    public void ErrorIsReportedToThePageAndTheNextLineStillFilters()
    {
        var output = Start("Mark_1 IsGreaterThan \"x\"", "Mark_2 IsLessThan 4");
        Assert.StartsWith("eval: throw new Error(\"Unhandled Error in Silverlight Application The input string ''x''", output[2]);
        // The index is ^2 because splitting on '\n' leaves an empty string after the final
        // newline.
        Assert.Equal("chart: Tanya 6 2, Tim 5 3, Tom 2 2", output[^2]);
    }
}
