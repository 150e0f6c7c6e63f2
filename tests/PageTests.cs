/*
 * Drives the program through the stub plug-in with scripted action lines and checks the text pages
 * it prints at the start and after each line. Run captures standard output as the pages and sends
 * standard error to pageScript, where the stub HtmlWindow.Eval writes page script. Pages are split
 * on blank lines, so pages[0] is the start page and pages[n] follows the n-th action.
 */
using System;
using System.IO;
using System.Windows;
using SilverlightApplication2;
using Xunit;

public class PageTests {
	/// <summary>
	/// xUnit makes a new PageTests for each test, so this starts empty in every test.
	/// </summary>
	readonly StringWriter pageScript = new StringWriter();

	/// <summary>
	/// Starts the program as its Main does, passes the action lines and returns the pages it showed.
	/// </summary>
	string[] Run(string actions, Action<MainPage> atStart = null) {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Console.SetError(pageScript);
		Application app = Plugin.Start();
		// Runs on the start page before any action line, so a test can hook into the page's data
		// first.
		atStart?.Invoke((MainPage)app.RootVisual);
		Plugin.Run(app, new StringReader(actions));
		// TrimEnd drops the blank line after the last page, which would otherwise leave an empty
		// last entry.
		return output.ToString().TrimEnd().Split("\n\n");
	}

	[Fact]
	public void Start_ShowsThePage_AndTakesTypingAndOneDepartment() {
		string[] pages = Run("type nameTextBox Anna\ncheck Silverlight\ncheck WPF");
		Assert.Equal("nameTextBox: []\n( ) Silverlight\n( ) WPF\n<Add employee>\n<Collapse all>\n[+] Microsoft", pages[0]);
		Assert.StartsWith("nameTextBox: [Anna]\n( ) Silverlight\n(o) WPF\n", pages[3]);
	}

	[Fact]
	public void FullPaths_RunFromTheOrganization() {
		Organization microsoft = new Organizations()[0];
		Assert.Equal("Microsoft", microsoft.GetFullPath());
		Assert.Equal("Microsoft|WPF", microsoft.Departments[1].GetFullPath());
		Assert.Equal("Microsoft|Silverlight|Lena", microsoft.Departments[0].Employees[0].GetFullPath());
	}

	[Theory]
	[InlineData("check WPF\ntype nameTextBox Anna\nclick Add employee", "[-] Microsoft\n    [+] Silverlight\n    [-] WPF\n        [+] Paul\n        [-] Anna")]
	[InlineData("check Silverlight\ntype nameTextBox Bob\nenter nameTextBox", "[-] Microsoft\n    [-] Silverlight\n        [+] Lena\n        [-] Bob\n    [+] WPF")]
	[InlineData("type nameTextBox Anna\nclick Add employee", "<Collapse all>\n[+] Microsoft")]
	public void AddEmployee_PutsThePersonUnderTheCheckedDepartment_AndExpandsToThem(string actions, string tree) {
		// [^1] is the page after the last action, and the empty pageScript shows nothing reached
		// standard error.
		Assert.EndsWith(tree, Run(actions)[^1]);
		Assert.Empty(pageScript.ToString());
	}

	[Fact]
	public void CollapseAll_ClosesTheTree_AndTheNextAddExpandsAgain() {
		string[] pages = Run("check WPF\ntype nameTextBox Anna\nclick Add employee\nclick Collapse all\ntype nameTextBox Bob\nclick Add employee");
		// With six actions, pages[4] follows "click Collapse all" and pages[6] follows the second
		// Add employee.
		Assert.EndsWith("<Collapse all>\n[+] Microsoft", pages[4]);
		Assert.EndsWith("[-] WPF\n        [+] Paul\n        [+] Anna\n        [-] Bob", pages[6]);
	}

	[Fact]
	public void ErrorInAHandler_ReachesThePageScript_AndTheProgramGoesOn() {
		// Departments[1] is WPF, so this handler throws while Anna is added there; pages[4]
		// follows "check Silverlight".
		string[] pages = Run("check WPF\ntype nameTextBox Anna\nclick Add employee\ncheck Silverlight", page =>
			((Organizations)page.Resources["OrganizationsDataSource"])[0].Departments[1].Employees.CollectionChanged +=
				(sender, e) => throw new InvalidOperationException("\"Anna\" is taken"));
		Assert.Contains("throw new Error(\"Unhandled Error in Silverlight Application 'Anna' is taken", pageScript.ToString());
		Assert.StartsWith("nameTextBox: [Anna]\n(o) Silverlight", pages[4]);
	}
}
