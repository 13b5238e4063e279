/*
 * Checks the HTML that Page produces from model objects built in memory, given a file name and
 * optional dependencies. Expected markup comes from Page.Row and Page.Title, so each assertion
 * follows the helpers' format rather than fixed strings. Page.WriteAll is checked only for a type
 * that gets no page.
 */
using ObjectHelper;
using ObjectHelper.DBObjectType;
using Xunit;

namespace DBDocumentation.Tests
{
    /// <summary>
    /// The rules that every page rests on.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Ids 0, -2 and 1 map to fixed labels; any other id, such as 7, shows the
        /// ExecuteAsPrincipal name.
        /// </summary>
        [Theory]
        [InlineData(0, "CALLER")]
        [InlineData(-2, "OWNER")]
        [InlineData(1, "SELF")]
        [InlineData(7, "app_user")]
        public void ExecuteAsLabelFollowsThePrincipalId(int principalId, string label)
        {
            // ExecuteAsPrincipal is the same in every case, so only the id decides which label
            // appears.
            var function = new ClrUserDefinedFunction { ObjectId = 301, Name = "Distance", ExecuteAsPrincipalId = principalId, ExecuteAsPrincipal = "app_user" };

            var page = Page.Write(function, "function_301.html");

            Assert.Contains(Page.Row("ExecuteAsPrincipalId", label), page);
        }

        [Fact]
        public void TextFromTheModelIsEncodedAndTokensInItAreLeftAlone()
        {
            // The @DBNAME and @CONTENT tokens in the description must come through unchanged, so
            // page templating must not replace tokens inside model text.
            var table = new Table { ObjectId = 5, Name = "Q&A", Schema = "dbo", Description = "<b>@DBNAME</b> @CONTENT" };
            table.Columns.Add(new Column { Name = "a<b", DataType = "T&U", Description = "x>y" });
            var dependency = new Dependency { ObjectId = 102, Name = "<v>", Type = "V", ReferencedObjectId = 5, ReferencedName = "Q&A", ReferencedType = "U" };

            var page = Page.Write(table, "table_5.html", dependency);

            Assert.Contains(Page.Title("Tables", "[dbo].[Q&amp;A]"), page);
            Assert.Contains("&lt;b&gt;@DBNAME&lt;/b&gt; @CONTENT", page);
            Assert.Contains(Page.Row("Name", "Q&amp;A"), page);
            // The data type becomes a link to type_<name>.html, encoded in both the href and the
            // text; 0 and the two False cells are a new Column's default values.
            Assert.Contains(Page.Row("a&lt;b", "<a href=\"type_T&amp;U.html\">T&amp;U</a>", 0, "False", "False", "x&gt;y"), page);
            Assert.Contains("Objects that Q&amp;A depends on", page);
            // A dependency of type V links to view_<ObjectId>.html, here view_102.html.
            Assert.Contains("<a href=\"view_102.html\">&lt;v&gt;</a>", page);
        }

        [Fact]
        public void EmptyListsGiveNoSectionButATablesColumns()
        {
            var tablePage = Page.Write(new Table { ObjectId = 5, Name = "Empty" }, "table_5.html");
            var viewPage = Page.Write(new View { ObjectId = 102, Name = "Empty" }, "view_102.html");
            var procedurePage = Page.Write(new StoredProcedure { ObjectId = 103, Name = "Empty" }, "sp_103.html");

            // A table always gets a Columns heading, while views and procedures drop empty
            // sections.
            Assert.Contains(">Columns</h2>", tablePage);
            Assert.DoesNotContain("constraints</h2>", tablePage);
            Assert.DoesNotContain(">Primary key</h2>", tablePage);
            Assert.DoesNotContain(">Columns</h2>", viewPage);
            Assert.DoesNotContain(">Parameters</h2>", procedurePage);
        }

        [Fact]
        public void ObjectOfATypeWithNoPageWritesNoFile()
        {
            // BaseDbObject has no page type, so WriteAll returns nothing for it.
            Assert.Empty(Page.WriteAll(new BaseDbObject { ObjectId = 1, Name = "Unknown" }));
        }
    }
}
