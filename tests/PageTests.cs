/*
 * Builds one object of each documented kind, writes its page through Page.Write and checks the
 * text for the expected title, property rows, item rows and links. Each test fixes the file name
 * chosen for the page, usually a prefix plus the ObjectId but the name for types. It also fixes
 * the cell order of each kind of row and how booleans, numbers and empty descriptions print. Rows
 * are compared as exact text built by Page.Row, so any change to whitespace, cell order or link
 * markup in the output breaks these checks.
 */
using System;
using ObjectHelper;
using ObjectHelper.DBObjectType;
using Xunit;
using Assembly = ObjectHelper.DBObjectType.Assembly;

namespace DBDocumentation.Tests
{
    /// <summary>
    /// One test for each kind of page: what it shows of the object it was given.
    /// </summary>
    public class PageTests
    {
        /// <summary>
        /// A table page is table_ plus the ObjectId and its title shows the object as
        /// [schema].[name]; property rows print booleans as True or False.
        /// </summary>
        [Fact]
        public void TablePageShowsPropertiesColumnsConstraintsAndKeys()
        {
            var table = new Table { ObjectId = 5, Name = "Orders", Schema = "sales", Description = "Placed orders.", QuotedIdentifierStatus = true };
            table.Columns.Add(new Column { Name = "OrderId", DataType = "INT", Precision = 10 });
            table.Columns.Add(new Column { Name = "Phone", DataType = "PhoneNumber", IsNullable = true, Description = "Contact" });
            // Qty is not one of the table's columns; the constraint rows print their Column text
            // as given, with no check against the column list.
            table.CheckConstraints.Add(new CheckConstraint { Name = "CK_Qty", Column = "Qty", Definition = "([Qty]=(1))" });
            table.DefaultConstraints.Add(new DefaultConstraint { Name = "DF_Qty", Column = "Qty", Definition = "((1))" });
            var foreignKey = new ForeignKeyConstraint { Name = "FK_Customer", Description = "Who ordered" };
            // ReferencedObjectId, not the referenced name, picks the link target, here
            // table_7.html.
            foreignKey.Columns.Add(new ForeignKeyColumn { ParentColumnName = "CustomerId", ReferencedObjectId = 7, ReferencedObjectSchema = "sales", ReferencedObjectName = "Customer", ReferenceColumnName = "Id" });
            table.ForeignKeys.Add(foreignKey);
            var unique = new UniqueConstraint { Name = "UQ_Number" };
            unique.Columns.Add(new IndexColumn { Name = "Number" });
            unique.Columns.Add(new IndexColumn { Name = "Year" });
            table.UniqueConstraints.Add(unique);
            var primaryKey = new PrimaryKeyConstraint { Name = "PK_Orders" };
            primaryKey.Columns.Add(new IndexColumn { Name = "OrderId" });
            table.PrimaryKeyConstraint.Add(primaryKey);

            var page = Page.Write(table, "table_5.html");

            Assert.Contains(Page.Title("Tables", "[sales].[Orders]"), page);
            Assert.Contains("Placed orders.", page);
            Assert.Contains(Page.Row("Schema", "sales"), page);
            Assert.Contains(Page.Row("QuotedIdentifierStatus", "True"), page);
            // Column rows hold name, type, precision, nullable, computed and description; a null
            // description prints as an empty cell.
            Assert.Contains(Page.Row("OrderId", "INT", 10, "False", "False", ""), page);
            // INT in capitals above stays plain text, while PhoneNumber is not a built-in name and
            // becomes a link to its type page.
            Assert.Contains(Page.Row("Phone", "<a href=\"type_PhoneNumber.html\">PhoneNumber</a>", 0, "True", "False", "Contact"), page);
            Assert.Contains(Page.Row("CK_Qty", "Qty", "([Qty]=(1))", ""), page);
            Assert.Contains(Page.Row("DF_Qty", "Qty", "((1))", ""), page);
            // Every column entry of a foreign key ends with a comma, the last one too; the
            // referenced side is a link labelled [schema].[table] followed by .[column].
            Assert.Contains(Page.Row("FK_Customer", "CustomerId,", "<a href=\"table_7.html\">[sales].[Customer]</a>.[Id],", "Who ordered"), page);
            // Two key columns print as Number,Year, with a comma after each name.
            Assert.Contains(Page.Row("UQ_Number", "Number,Year,", ""), page);
            Assert.Contains(Page.Row("PK_Orders", "OrderId,", ""), page);
        }

        /// <summary>
        /// A trigger with a parent table is a DML trigger, and its ParentObjectId row links table_
        /// plus the ParentObjectId. The tag has a space before its closing bracket, which the
        /// expected text must match exactly.
        /// </summary>
        [Fact]
        public void DmlTriggerPageLinksItsTableAndListsItsEvents()
        {
            var trigger = new Trigger { ObjectId = 9, Name = "trg_Orders", Schema = "sales", ParentObjectId = 5, ParentObjectSchema = "sales", ParentObjectName = "Orders", IsInsteadOf = true };
            trigger.Events.Add("INSERT");
            // Events print joined with a comma and a space after every entry, the last included.
            trigger.Events.Add("UPDATE");

            var page = Page.Write(trigger, "trigger_9.html");

            Assert.Contains(Page.Title("DML Triggers", "[sales].[trg_Orders]"), page);
            Assert.Contains(Page.Row("ParentObjectId", "<a href=\"table_5.html\" >[sales].[Orders]</a>"), page);
            Assert.Contains(Page.Row("IsInsteadOf", "True"), page);
            Assert.Contains(Page.Row("Events", "INSERT, UPDATE, "), page);
        }

        /// <summary>
        /// IsDatabaseTrigger with ParentObjectId left at 0 gives a DDL trigger page whose title
        /// drops the schema even though Schema is set.
        /// </summary>
        [Fact]
        public void DatabaseTriggerPageIsADdlTriggerOnTheDatabase()
        {
            var trigger = new Trigger { ObjectId = 10, Name = "trg_Ddl", Schema = "dbo", IsDatabaseTrigger = true };
            trigger.Events.Add("CREATE_TABLE");

            var page = Page.Write(trigger, "trigger_10.html");

            Assert.Contains(Page.Title("DDL Triggers", "[trg_Ddl]"), page);
            // Shop here is the database name Page passes to the generator, not a property of the
            // trigger.
            Assert.Contains(Page.Row("ParentObjectId", "DATABASE Shop"), page);
            Assert.Contains(Page.Row("Events", "CREATE_TABLE, "), page);
        }

        /// <summary>
        /// A ClrTrigger keeps the trigger_ prefix and the DML title; the title takes the trigger's
        /// own schema, dbo, not the parent table's sales.
        /// </summary>
        [Fact]
        public void ClrTriggerPageLinksItsAssembly()
        {
            var trigger = new ClrTrigger { ObjectId = 11, Name = "trg_Audit", Schema = "dbo", ParentObjectId = 5, ParentObjectSchema = "sales", ParentObjectName = "Orders", AssemblyId = 65536, AssemblyName = "Audit", AssemblyClass = "Audit.Triggers", AssemblyMethod = "OnInsert" };

            var page = Page.Write(trigger, "trigger_11.html");

            Assert.Contains(Page.Title("DML Triggers", "[dbo].[trg_Audit]"), page);
            Assert.Contains(Page.Row("ParentObjectId", "<a href=\"table_5.html\" >[sales].[Orders]</a>"), page);
            // The assembly link is built from AssemblyId: 65536 gives assembly_65536.html.
            Assert.Contains(Page.Row("AssemblyName", "<a href=\"assembly_65536.html\">Audit</a>"), page);
            Assert.Contains(Page.Row("AssemblyMethod", "OnInsert"), page);
        }

        /// <summary>
        /// All three type kinds write type_ plus the name, so their file names ignore ObjectId;
        /// this is also the target that other pages link a non-built-in DataType to.
        /// </summary>
        [Fact]
        public void TypePagesAreNamedAfterTheType()
        {
            var alias = new UserDefinedDataType { ObjectId = 257, Name = "PhoneNumber", Schema = "dbo", SystemType = "varchar", Length = 20 };
            var tableType = new UserDefinedTableType { ObjectId = 258, Name = "OrderLines", Schema = "dbo" };
            tableType.Columns.Add(new Column { Name = "Qty", DataType = "int", Length = 4, DefaultValue = "((1))" });
            var clrType = new UserDefinedType { ObjectId = 259, Name = "Point", Schema = "geo", AssemblyId = 65537, AssemblyName = "Geometry", AssemblyClass = "Geometry.Point" };

            var aliasPage = Page.Write(alias, "type_PhoneNumber.html");
            var tableTypePage = Page.Write(tableType, "type_OrderLines.html");
            var clrTypePage = Page.Write(clrType, "type_Point.html");

            Assert.Contains(Page.Title("Types", "[dbo].[PhoneNumber]"), aliasPage);
            Assert.Contains(Page.Row("SystemType", "varchar"), aliasPage);
            Assert.Contains(Page.Row("Length", 20), aliasPage);
            // Table type column rows differ from table rows: name, type, length, default value,
            // nullable and description, with no precision or computed cell.
            Assert.Contains(Page.Row("Qty", "int", 4, "((1))", "False", ""), tableTypePage);
            Assert.Contains(Page.Title("Types", "[geo].[Point]"), clrTypePage);
            Assert.Contains(Page.Row("AssemblyName", "<a href=\"assembly_65537.html\">Geometry</a>"), clrTypePage);
        }

        /// <summary>
        /// View column rows use the table layout; Precision left unset prints as 0.
        /// </summary>
        [Fact]
        public void ViewPageShowsItsColumns()
        {
            var view = new View { ObjectId = 102, Name = "OpenOrders", Schema = "sales", IsSchemaBound = true };
            view.Columns.Add(new Column { Name = "Total", DataType = "money", IsComputed = true, Description = "Sum of lines" });

            var page = Page.Write(view, "view_102.html");

            Assert.Contains(Page.Title("Views", "[sales].[OpenOrders]"), page);
            Assert.Contains(Page.Row("IsSchemaBound", "True"), page);
            Assert.Contains(Page.Row("Total", "money", 0, "False", "True", "Sum of lines"), page);
        }

        /// <summary>
        /// Procedure pages use the sp_ prefix; parameter rows hold name, type, precision, output,
        /// read-only, default value and description.
        /// </summary>
        [Fact]
        public void StoredProcedurePageShowsItsParameters()
        {
            var procedure = new StoredProcedure { ObjectId = 103, Name = "GetOrder", Schema = "sales", IsAutoExecuted = true };
            procedure.Parameters.Add(new Parameter { Name = "@Total", DataType = "decimal", Precision = 18, IsOutput = true, DefaultValue = "0", Description = "Order total" });

            var page = Page.Write(procedure, "sp_103.html");

            Assert.Contains(Page.Title("Stored procedures", "[sales].[GetOrder]"), page);
            Assert.Contains(Page.Row("IsAutoExecuted", "True"), page);
            Assert.Contains(Page.Row("@Total", "decimal", 18, "True", "False", "0", "Order total"), page);
        }

        /// <summary>
        /// Default pages are default_ plus the ObjectId and show the definition as an ordinary
        /// property row.
        /// </summary>
        [Fact]
        public void DefaultPageShowsItsDefinition()
        {
            var created = new DateTime(2024, 1, 10);
            var value = new Default { ObjectId = 104, Name = "DF_Zero", Schema = "dbo", CreateDate = created, Definition = "0" };

            var page = Page.Write(value, "default_104.html");

            Assert.Contains(Page.Title("Defaults", "[dbo].[DF_Zero]"), page);
            // Row turns the DateTime into text with its default ToString in the current culture,
            // so this check passes only if the page prints the date the same way.
            Assert.Contains(Page.Row("CreateDate", created), page);
            Assert.Contains(Page.Row("Definition", "0"), page);
        }

        /// <summary>
        /// SQL function parameter rows carry four cells (name, type, precision, description) and
        /// result column rows only three (name, type, precision).
        /// </summary>
        [Fact]
        public void SqlFunctionPageShowsParametersAndResultColumns()
        {
            var function = new SqlUserDefinedFunction { ObjectId = 300, Name = "OrdersOf", Schema = "sales", IsTableValued = true };
            function.Parameters.Add(new Parameter { Name = "@CustomerId", DataType = "int", Precision = 10, Description = "Whose orders" });
            function.Columns.Add(new Column { Name = "OrderId", DataType = "int", Precision = 10 });

            var page = Page.Write(function, "function_300.html");

            Assert.Contains(Page.Title("Functions", "[sales].[OrdersOf]"), page);
            Assert.Contains(Page.Row("IsTableValued", "True"), page);
            Assert.Contains(Page.Row("@CustomerId", "int", 10, "Whose orders"), page);
            Assert.Contains(Page.Row("OrderId", "int", 10), page);
        }

        /// <summary>
        /// CLR functions share the function_ prefix with SQL functions; ExecuteAsPrincipalId 1 is
        /// expected to print as SELF, following the mapping documented on that property.
        /// </summary>
        [Fact]
        public void ClrFunctionPageLinksItsAssemblyAndShowsExecuteAs()
        {
            var function = new ClrUserDefinedFunction { ObjectId = 301, Name = "Distance", Schema = "geo", AssemblyId = 65537, AssemblyName = "Geometry", AssemblyMethod = "Distance", ExecuteAsPrincipalId = 1 };
            function.Parameters.Add(new Parameter { Name = "@From", DataType = "Point", DefaultValue = "NULL" });

            var page = Page.Write(function, "function_301.html");

            Assert.Contains(Page.Title("Functions", "[geo].[Distance]"), page);
            Assert.Contains(Page.Row("AssemblyName", "<a href=\"assembly_65537.html\">Geometry</a>"), page);
            Assert.Contains(Page.Row("ExecuteAsPrincipalId", "SELF"), page);
            // CLR function parameter rows hold name, type, precision, default value and
            // description; Point is not built in, so it links to type_Point.html, and the unset
            // description is an empty last cell.
            Assert.Contains(Page.Row("@From", "<a href=\"type_Point.html\">Point</a>", 0, "NULL", ""), page);
        }

        /// <summary>
        /// Assembly pages are named by ObjectId, and their title shows only [name], with no schema.
        /// </summary>
        [Fact]
        public void AssemblyPageShowsFileAndPermissionSet()
        {
            var assembly = new Assembly { ObjectId = 65537, Name = "Geometry", Filename = "geometry.dll", PermissionSet = "SAFE_ACCESS" };

            var page = Page.Write(assembly, "assembly_65537.html");

            Assert.Contains(Page.Title("Assemblies", "[Geometry]"), page);
            Assert.Contains(Page.Row("Filename", "geometry.dll"), page);
            Assert.Contains(Page.Row("PermissionSet", "SAFE_ACCESS"), page);
        }

        /// <summary>
        /// Aggregate parameter rows hold name, type, precision and description; lowercase nvarchar
        /// stays unlinked.
        /// </summary>
        [Fact]
        public void AggregatePageShowsItsParameters()
        {
            var aggregate = new Aggregate { ObjectId = 302, Name = "Concat", Schema = "dbo", AssemblyId = 65538, AssemblyName = "Text", AssemblyClass = "Text.Concat" };
            aggregate.Parameters.Add(new Parameter { Name = "@Value", DataType = "nvarchar", Description = "Text to join" });

            var page = Page.Write(aggregate, "aggregate_302.html");

            Assert.Contains(Page.Title("Aggregates", "[dbo].[Concat]"), page);
            Assert.Contains(Page.Row("AssemblyName", "<a href=\"assembly_65538.html\">Text</a>"), page);
            Assert.Contains(Page.Row("@Value", "nvarchar", 0, "Text to join"), page);
        }

        /// <summary>
        /// Index titles show only the bracketed index name; each column row holds name,
        /// IndexColumnId, IsIncluded and IsDescendingKey, in that order.
        /// </summary>
        [Fact]
        public void IndexPageShowsItsColumns()
        {
            var index = new Index { ObjectId = 400, Name = "IX_Date", Type = "NONCLUSTERED", FillFactor = 80 };
            index.Columns.Add(new IndexColumn { Name = "OrderDate", IndexColumnId = 1, IsDescendingKey = true });
            index.Columns.Add(new IndexColumn { Name = "Total", IndexColumnId = 2, IsIncluded = true });

            var page = Page.Write(index, "index_400.html");

            Assert.Contains(Page.Title("Indexes", "[IX_Date]"), page);
            Assert.Contains(Page.Row("Type", "NONCLUSTERED"), page);
            Assert.Contains(Page.Row("FillFactor", 80), page);
            Assert.Contains(Page.Row("OrderDate", 1, "False", "True"), page);
            Assert.Contains(Page.Row("Total", 2, "True", "False"), page);
        }

        /// <summary>
        /// Each Service Broker kind has its own prefix, and contracts use servicecontract_. Every
        /// Page.Write call runs in a fresh temporary folder, so the five pages never mix.
        /// </summary>
        [Fact]
        public void ServiceBrokerPagesShowTheirProperties()
        {
            var priority = new BrokerPriority { ObjectId = 500, Name = "High", LocalService = "Orders", RemoteService = "Billing", Contract = "OrderContract" };
            var service = new Service { ObjectId = 501, Name = "Orders", ServiceQueue = "OrderQueue" };
            var queue = new ServiceQueue { ObjectId = 502, Name = "OrderQueue", Principal = "dbo", MaxReaders = 5, ActivationProcedure = "sales.ProcessOrder", IsReceiveEnabled = true };
            var contract = new Contract { ObjectId = 503, Name = "OrderContract", PrincipalName = "dbo" };
            contract.MessageTypes.Add(new ContractMessageType { Name = "OrderPlaced", IsSentByInitiator = true });
            var messageType = new MessageType { ObjectId = 504, Name = "OrderPlaced", Validation = "WELL_FORMED_XML" };

            Assert.Contains(Page.Row("RemoteService", "Billing"), Page.Write(priority, "brokerpriority_500.html"));
            Assert.Contains(Page.Row("ServiceQueue", "OrderQueue"), Page.Write(service, "service_501.html"));
            var queuePage = Page.Write(queue, "servicequeue_502.html");
            Assert.Contains(Page.Row("MaxReaders", 5), queuePage);
            Assert.Contains(Page.Row("ActivationProcedure", "sales.ProcessOrder"), queuePage);
            var contractPage = Page.Write(contract, "servicecontract_503.html");
            Assert.Contains(Page.Row("PrincipalName", "dbo"), contractPage);
            // A contract's message type row holds its name, then IsSentByInitiator and
            // IsSentByTarget.
            Assert.Contains(Page.Row("OrderPlaced", "True", "False"), contractPage);
            Assert.Contains(Page.Row("Validation", "WELL_FORMED_XML"), Page.Write(messageType, "messagetype_504.html"));
        }

        /// <summary>
        /// Stop lists, catalogs and full-text indexes each get their own prefix; stop word rows
        /// hold word and language, and index column rows hold column name and LanguageId.
        /// </summary>
        [Fact]
        public void FullTextPagesShowTheirProperties()
        {
            var stopList = new FullTextStopList { ObjectId = 600, Name = "Common", Principal = "dbo" };
            stopList.StopWords.Add(new FullTextStopWord { StopWord = "the", Language = "English" });
            var catalog = new FullTextCatalog { ObjectId = 601, Name = "Docs", FileGroup = "PRIMARY", IsDefault = true };
            var index = new FullTextIndex { ObjectId = 602, Name = "FT_Orders", ParentObjectName = "Orders", Schema = "sales", KeyIndex = "PK_Orders", FullTextCatalog = "Docs", StopList = "Common" };
            index.Columns.Add(new FullTextIndexColumn { ColumnName = "Notes", LanguageId = 1033 });

            Assert.Contains(Page.Row("the", "English"), Page.Write(stopList, "fulltextstoplist_600.html"));
            Assert.Contains(Page.Row("IsDefault", "True"), Page.Write(catalog, "fulltextcatalog_601.html"));
            var indexPage = Page.Write(index, "fulltextindex_602.html");
            Assert.Contains(Page.Row("KeyIndex", "PK_Orders"), indexPage);
            Assert.Contains(Page.Row("FullTextCatalog", "Docs"), indexPage);
            Assert.Contains(Page.Row("Notes", 1033), indexPage);
        }

        /// <summary>
        /// Dependency rows are sorted by this page's ObjectId. Rows whose ObjectId is 103 go under
        /// the depends-on heading, and rows whose ReferencedObjectId is 103 go under the depend-on
        /// heading. Rows touching neither are left out.
        /// </summary>
        [Fact]
        public void DependencySectionsLinkEachRowByItsTypeCode()
        {
            var procedure = new StoredProcedure { ObjectId = 103, Name = "GetOrder", Schema = "sales" };
            // The code "V " with a trailing space and the lowercase "fn" must still map to view_
            // and function_ links. TT maps to a type page named by ReferencedName, OrderLines, not
            // by id 400.
            var dependencies = new[]
            {
                new Dependency { ObjectId = 103, Name = "GetOrder", Type = "P", ReferencedObjectId = 102, ReferencedName = "OpenOrders", ReferencedType = "V " },
                new Dependency { ObjectId = 103, Name = "GetOrder", Type = "P", ReferencedObjectId = 300, ReferencedName = "OrdersOf", ReferencedType = "fn" },
                new Dependency { ObjectId = 103, Name = "GetOrder", Type = "P", ReferencedObjectId = 400, ReferencedName = "OrderLines", ReferencedType = "TT" },
                new Dependency { ObjectId = 9, Name = "trg_Orders", Type = "TR", ReferencedObjectId = 103, ReferencedName = "GetOrder", ReferencedType = "P" },
                new Dependency { ObjectId = 102, Name = "OpenOrders", Type = "V", ReferencedObjectId = 5, ReferencedName = "Orders", ReferencedType = "U" }
            };

            var page = Page.Write(procedure, "sp_103.html", dependencies);

            // IndexOf finds the first occurrence of each heading, and the depends-on heading must
            // come first.
            var dependsOn = page.IndexOf("Objects that GetOrder depends on");
            var dependOn = page.IndexOf("Object that depend on GetOrder");
            Assert.True(dependsOn >= 0 && dependOn > dependsOn);
            // A missing link gives -1, which is below dependsOn and fails the range check.
            Assert.InRange(page.IndexOf("<a href=\"view_102.html\">OpenOrders</a>"), dependsOn, dependOn);
            Assert.InRange(page.IndexOf("<a href=\"function_300.html\">OrdersOf</a>"), dependsOn, dependOn);
            Assert.InRange(page.IndexOf("<a href=\"type_OrderLines.html\">OrderLines</a>"), dependsOn, dependOn);
            // trg_Orders references this procedure, so its link, mapped from type code TR, must
            // follow the depend-on heading.
            Assert.True(page.IndexOf("<a href=\"trigger_9.html\">trg_Orders</a>") > dependOn);
            // The 102-to-5 row involves neither side of this procedure, so no link to the table
            // may appear anywhere on the page.
            Assert.DoesNotContain("table_5.html", page);
        }
    }
}
