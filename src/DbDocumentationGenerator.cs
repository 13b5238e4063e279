/*
 * Turns database object models into static HTML pages, one file per object, each placed inside a
 * shared template. A caller passes one object, the database name, an output folder and the whole
 * dependency list to GenerateObjectDocumentationFile. That method stores the name and folder in
 * static fields and hands the object to the generator for its exact runtime type. Each generator
 * builds a body from sections: an encoded description, property tables read by reflection,
 * optional collection tables, and links to objects it depends on and objects depending on it. The
 * body goes into a copy of the template read once at type initialization, and is written to a file
 * named from a type prefix plus the object id, or the name for user-defined types. The links built
 * here use the same scheme. ScriptTable writes cells unencoded, so builders encode text or build
 * link markup before storing it in a cell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.IO;
using System.Net;
using System.Collections.Specialized;
using ObjectHelper.DBObjectType;

using ObjectHelper;
using Assembly = ObjectHelper.DBObjectType.Assembly;
using ForeignKeyConstraint = ObjectHelper.DBObjectType.ForeignKeyConstraint;
using UniqueConstraint = ObjectHelper.DBObjectType.UniqueConstraint;



namespace DBDocumentation
{
    /// <summary>
    /// Classe per creare la documentazioone dei database
    /// </summary>
    public static class DbDocumentationGenerator
    {
        static string _dbName;
        /// <summary>
        /// Folder every page is written to, combined with the page file name. It is set on each
        /// call to GenerateObjectDocumentationFile and read only when a file is opened at the end
        /// of a generator.
        /// </summary>
        static string _outputDir;
        /// <summary>
        /// Upper-cased names of built-in SQL types. GenerateCollectionPropertyTable checks a
        /// DataType value against this list to choose between plain text and a link to a type page.
        /// It is filled once by the static constructor and only read afterwards.
        /// </summary>
        static readonly List<string> LstTypes = new List<string>();
        /// <summary>
        /// Raw template text read from disk once. GetHeader works on copies of it, since strings
        /// are immutable, so the placeholders stay intact for every later page.
        /// </summary>
        static readonly string ContentHeader;

        #region Costructor

        /// <summary>
        /// Runs once, before the first use of the class. If the template file can't be read, the
        /// exception leaves the static constructor and the runtime wraps it in a
        /// TypeInitializationException; every later use of the class then fails the same way.
        /// </summary>
        static DbDocumentationGenerator()
        {
            // precarico la lista dei types del sistema
            // aggiungo tutti i types del framework
            foreach (SqlDbType t in Enum.GetValues(typeof(SqlDbType)))
            {
                // Each SqlDbType member name is upper-cased, so Int becomes "INT" and NVarChar
                // becomes "NVARCHAR". The lookup in GenerateCollectionPropertyTable also
                // upper-cases its value, so the match ignores case.
                LstTypes.Add(t.ToString().ToUpper());
            }
            // aggiungo tutti i types non presenti nel framework
            LstTypes.Add("hierarchyid".ToUpper());
            LstTypes.Add("geography".ToUpper());
            LstTypes.Add("geometry".ToUpper());
            // SqlDbType calls this type Variant, so the SQL spelling SQL_VARIANT is added
            // separately for a DataType lookup to match it.
            LstTypes.Add("sql_variant".ToUpper());
            // SqlDbType has Decimal but no Numeric member. Without this entry a numeric column
            // would be rendered as a link to a type_NUMERIC page.
            LstTypes.Add("numeric".ToUpper());

            // caricamento header
            ContentHeader = LoadContentHeader();
        }

        #endregion


        /// <summary>
        /// Entry point for one object. Dispatch compares exact runtime types with ==, so an
        /// instance of a subclass of a listed type matches no branch. An object matching none of
        /// the types produces no file and no error. At most one test can be true, so their order
        /// doesn't matter. obj must not be null because GetType is called on it. dep holds the
        /// dependencies of the whole database and is filtered per object in GetDependencies.
        /// </summary>
        public static void GenerateObjectDocumentationFile(BaseDbObject obj, string dbName, string outputDir, IEnumerable<Dependency> dep)
        {
            // Kept in static fields rather than passed down, because GetHeader, the property table
            // and every file write read them. They stay set after the call returns until the next
            // call replaces them.
            _dbName = dbName;
            // recupero il path in cui salvare il file
            _outputDir = outputDir;

            // osserva il type dell'oggetto corrente e chiamo il metodo di generazione della documentazione n base al type
            if (obj.GetType() == typeof(Table))
                GenerateTableDocumentation((Table)obj, dep);

            // Trigger and ClrTrigger need separate branches because the test is on the exact type.
            // Both write trigger_{ObjectId}.html, where the TA and TR dependency links point.
            if (obj.GetType() == typeof(Trigger))
                GenerateTriggerDocumentation((Trigger)obj, dep);
            if (obj.GetType() == typeof(ClrTrigger))
                GenerateClrTriggerDocumentation((ClrTrigger)obj, dep);

            // All three user-defined type kinds write type_{Name}.html, keyed by name rather than
            // id. The TT and TY dependency links and the DataType column links find them by that
            // name.
            if (obj.GetType() == typeof(UserDefinedDataType))
                GenerateUserDefinedDataTypeDocumentation((UserDefinedDataType)obj, dep);
            if (obj.GetType() == typeof(UserDefinedTableType))
                GenerateUserDefinedTableTypeDocumentation((UserDefinedTableType)obj, dep);
            if (obj.GetType() == typeof(UserDefinedType))
                GenerateUserDefinedType((UserDefinedType)obj, dep);

            if (obj.GetType() == typeof(View))
                GenerateViewDocumentation((View)obj, dep);

            if (obj.GetType() == typeof(StoredProcedure))
                GenerateStoredProcedureDocumentation((StoredProcedure)obj, dep);

            if (obj.GetType() == typeof(Default))
                GenerateDefaultDocumentation((Default)obj, dep);


            // Both function kinds write function_{ObjectId}.html. The FN, FS, FT, IF and TF
            // dependency links all point there.
            if (obj.GetType() == typeof(SqlUserDefinedFunction))
                GenerateSqlFunctionDocumentation((SqlUserDefinedFunction)obj, dep);
            if (obj.GetType() == typeof(ClrUserDefinedFunction))
                GenerateClrFunctionDocumentation((ClrUserDefinedFunction)obj, dep);

            // Assembly here is the project's DBObjectType.Assembly through the alias at the top,
            // not System.Reflection.Assembly, which is also imported.
            if (obj.GetType() == typeof(Assembly))
                GenerateAssemblyDocumentation((Assembly)obj, dep);

            if (obj.GetType() == typeof(Aggregate))
                GetAggregateDocumentation((Aggregate)obj, dep);

            if (obj.GetType() == typeof(Index))
                GetIndexDocumentation((Index)obj, dep);

            if (obj.GetType() == typeof(BrokerPriority))
                GetBrokerPriorityDocumentation((BrokerPriority)obj, dep);

            if (obj.GetType() == typeof(Service))
                GetServiceDocumentation((Service)obj, dep);

            if (obj.GetType() == typeof(ServiceQueue))
                GetServiceQueueDocumentation((ServiceQueue)obj, dep);

            if (obj.GetType() == typeof(Contract))
                GetContractDocumentation((Contract)obj, dep);

            if (obj.GetType() == typeof(MessageType))
                GetMessageTypeDocumentation((MessageType)obj, dep);

            if (obj.GetType() == typeof(FullTextStopList))
                GetFullTextStopListDocumentation((FullTextStopList)obj, dep);

            if (obj.GetType() == typeof(FullTextCatalog))
                GetFullTextCatalogDocumentation((FullTextCatalog)obj, dep);

            if (obj.GetType() == typeof(FullTextIndex))
                GetFullTextIndexDocumentation((FullTextIndex)obj, dep);

        }

        private static void GetFullTextIndexDocumentation(FullTextIndex obj, IEnumerable<Dependency> dep)
        {
            var sbFile = new StringBuilder();

            var strHeader = GetHeader("Full text indexes", "fulltextindexes", "[" + obj.Name + "]");
            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));
            // section properties
            sbFile.AppendLine(AddSection("Properties"));
            // Names are looked up by reflection on the runtime type, so each must be an exact,
            // case-sensitive public property of FullTextIndex. Rows appear in the order listed.
            var dt = GenerateObjectPropertyTable(obj, new[] { "ParentObjectName", "Schema", "KeyIndex", "FullTextCatalog", "ChangeTrackingState", "StopList" });
            sbFile.AppendLine(ScriptTable(dt));

            // Columns
            if (obj.Columns.Count > 0)
            {
                // The Columns heading and table are both left out when the index has no columns,
                // so an empty section never appears.
                sbFile.AppendLine(AddSection("Columns"));
                // Each indexed column becomes one row, with its name and language id taken by
                // reflection from the column object.
                var dt1 = GenerateCollectionPropertyTable(obj.Columns, new[] { "ColumnName", "LanguageId" });
                sbFile.AppendLine(ScriptTable(dt1));
            }

            // dependencies
            sbFile.AppendLine(GetDependencies(obj, dep));

            // Replace substitutes every @CONTENT in the filled template. The inserted body is not
            // rescanned, so placeholder-like text inside it stays literal.
            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "fulltextindex_" + obj.ObjectId + ".html"));
            tw.WriteLine(strHeader);
            // StreamWriter creates the file or overwrites an earlier one of the same name. Close
            // flushes the buffered page to disk and releases the file, so regenerating an object
            // replaces its old page.
            tw.Close();
        }

        /// <summary>
        /// Same page pattern with only a description and a properties table. The page is
        /// fulltextcatalog_{ObjectId}.html, which the FC dependency links target.
        /// </summary>
        private static void GetFullTextCatalogDocumentation(FullTextCatalog obj, IEnumerable<Dependency> dep)
        {
            var sbFile = new StringBuilder();

            var strHeader = GetHeader("Full text catalogs", "fulltextcatalogs", "[" + obj.Name + "]");
            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));
            // section properties
            sbFile.AppendLine(AddSection("Properties"));
            var dt = GenerateObjectPropertyTable(obj, new[] { "Name", "FileGroup", "Principal", "IsDefault", "IsAccentSensitive" });
            sbFile.AppendLine(ScriptTable(dt));

            // dependencies
            sbFile.AppendLine(GetDependencies(obj, dep));

            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "fulltextcatalog_" + obj.ObjectId + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();
        }

        /// <summary>
        /// Same page pattern for a stop list. Its stop words are listed under a "Columns" heading,
        /// one row per word. The page is fulltextstoplist_{ObjectId}.html.
        /// </summary>
        private static void GetFullTextStopListDocumentation(FullTextStopList obj, IEnumerable<Dependency> dep)
        {
            var sbFile = new StringBuilder();

            var strHeader = GetHeader("Full text stop lists", "fulltextstoplists", "[" + obj.Name + "]");
            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));
            // section properties
            sbFile.AppendLine(AddSection("Properties"));
            var dt = GenerateObjectPropertyTable(obj, new[] { "Name", "Principal" });
            sbFile.AppendLine(ScriptTable(dt));

            // The stop-word section, heading included, appears only when the list holds at least
            // one word.
            if (obj.StopWords.Count > 0)
            {
                sbFile.AppendLine(AddSection("Columns"));
                var dt1 = GenerateCollectionPropertyTable(obj.StopWords, new[] { "StopWord", "Language" });
                sbFile.AppendLine(ScriptTable(dt1));
            }

            // dependencies
            sbFile.AppendLine(GetDependencies(obj, dep));


            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "fulltextstoplist_" + obj.ObjectId + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();
        }

        /// <summary>
        /// Same page pattern for a message type. Validation and schema collection appear as plain
        /// encoded values. The page is messagetype_{ObjectId}.html, which the MT dependency links
        /// target.
        /// </summary>
        private static void GetMessageTypeDocumentation(MessageType obj, IEnumerable<Dependency> dep)
        {
            var sbFile = new StringBuilder();

            var strHeader = GetHeader("Message types", "messagetypes", "[" + obj.Name + "]");
            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));
            // section properties
            sbFile.AppendLine(AddSection("Properties"));
            var dt = GenerateObjectPropertyTable(obj, new[] { "Name", "Validation", "XmlSchemaCollection" });
            sbFile.AppendLine(ScriptTable(dt));

            // dependencies
            sbFile.AppendLine(GetDependencies(obj, dep));

            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "messagetype_" + obj.ObjectId + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();
        }

        /// <summary>
        /// Same page pattern for a contract. Its message types are listed one per row with who may
        /// send them. The page is servicecontract_{ObjectId}.html, which the SC dependency links
        /// target.
        /// </summary>
        private static void GetContractDocumentation(Contract obj, IEnumerable<Dependency> dep)
        {
            var sbFile = new StringBuilder();

            var strHeader = GetHeader("Service contracts", "servicecontracts", "[" + obj.Name + "]");
            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));
            // section properties
            sbFile.AppendLine(AddSection("Properties"));
            var dt = GenerateObjectPropertyTable(obj, new[] { "Name", "PrincipalName" });
            sbFile.AppendLine(ScriptTable(dt));


            // Message Type
            if (obj.MessageTypes.Count > 0)
            {
                // The message type table appears only when the contract names at least one message
                // type.
                sbFile.AppendLine(AddSection("Columns"));
                var dt1 = GenerateCollectionPropertyTable(obj.MessageTypes, new[] { "Name", "IsSentByInitiator", "IsSentByTarget" });
                sbFile.AppendLine(ScriptTable(dt1));
            }

            // dependencies
            sbFile.AppendLine(GetDependencies(obj, dep));

            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "servicecontract_" + obj.ObjectId + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();
        }

        /// <summary>
        /// Same page pattern for a queue. The activation settings are shown as the encoded ToString
        /// of each property value. The page is servicequeue_{ObjectId}.html, which the SQ
        /// dependency links target.
        /// </summary>
        static void GetServiceQueueDocumentation(ServiceQueue obj, IEnumerable<Dependency> dep)
        {
            var sbFile = new StringBuilder();

            var strHeader = GetHeader("Service queues", "servicequeues", "[" + obj.Name + "]");
            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));
            // section properties
            sbFile.AppendLine(AddSection("Properties"));
            var dt = GenerateObjectPropertyTable(obj, new[] { "Name", "Principal", "MaxReaders", "ActivationProcedure", "IsActivationEnabled", "IsReceiveEnabled", "IsRetentionEnabled" });
            sbFile.AppendLine(ScriptTable(dt));

            // dependencies
            sbFile.AppendLine(GetDependencies(obj, dep));

            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "servicequeue_" + obj.ObjectId + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();

        }

        /// <summary>
        /// Same page pattern for a service, with only its name and queue as properties. The page is
        /// service_{ObjectId}.html, which the SE dependency links target.
        /// </summary>
        private static void GetServiceDocumentation(Service obj, IEnumerable<Dependency> dep)
        {
            var sbFile = new StringBuilder();

            var strHeader = GetHeader("Services", "services", "[" + obj.Name + "]");
            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));
            // section properties
            sbFile.AppendLine(AddSection("Properties"));
            var dt = GenerateObjectPropertyTable(obj, new[] { "Name", "ServiceQueue" });
            sbFile.AppendLine(ScriptTable(dt));

            // dependencies
            sbFile.AppendLine(GetDependencies(obj, dep));

            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "service_" + obj.ObjectId + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();
        }

        /// <summary>
        /// Same page pattern for a broker priority, showing the local and remote service and the
        /// contract as plain values. The page is brokerpriority_{ObjectId}.html, which the BP
        /// dependency links target.
        /// </summary>
        private static void GetBrokerPriorityDocumentation(BrokerPriority obj, IEnumerable<Dependency> dep)
        {
            var sbFile = new StringBuilder();

            var strHeader = GetHeader("Broker priorities", "brokerpriorities", "[" + obj.Name + "]");
            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));
            // section properties
            sbFile.AppendLine(AddSection("Properties"));
            var dt = GenerateObjectPropertyTable(obj, new[] { "Name", "LocalService", "RemoteService", "Contract" });
            sbFile.AppendLine(ScriptTable(dt));

            // dependencies
            sbFile.AppendLine(GetDependencies(obj, dep));

            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "brokerpriority_" + obj.ObjectId + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();
        }

        /// <summary>
        /// Same page pattern for an index, with a per-column table showing key order and include
        /// flags. The page is index_{ObjectId}.html, which the IX dependency links target.
        /// </summary>
        private static void GetIndexDocumentation(Index obj, IEnumerable<Dependency> dep)
        {
            var sbFile = new StringBuilder();

            var strHeader = GetHeader("Indexes", "indexes", "[" + obj.Name + "]");
            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));
            // section properties
            sbFile.AppendLine(AddSection("Properties"));
            var dt = GenerateObjectPropertyTable(obj
                , new[] { "Name", "Type", "IsUnique", "IsPrimary", "IgnoreDupKey", "FillFactor", "IsPadded", "IsDisabled", "AllowRowLocks", "AllowPageLocks" });
            sbFile.AppendLine(ScriptTable(dt));

            if (obj.Columns.Count > 0)
            {
                sbFile.AppendLine(AddSection("Columns"));
                var dt1 = GenerateCollectionPropertyTable(obj.Columns, new[] { "Name", "IndexColumnId", "IsIncluded", "IsDescendingKey" });
                sbFile.AppendLine(ScriptTable(dt1));
            }

            // dependencies
            sbFile.AppendLine(GetDependencies(obj, dep));

            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "index_" + obj.ObjectId + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();
        }

        private static void GetAggregateDocumentation(Aggregate obj, IEnumerable<Dependency> dep)
        {
            var sbFile = new StringBuilder();

            var strHeader = GetHeader("Aggregates", "aggregates", "[" + obj.Schema + "].[" + obj.Name + "]");
            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));
            // section properties
            sbFile.AppendLine(AddSection("Properties"));
            var dt = GenerateObjectPropertyTable(obj, new[] { "Name", "Schema", "AssemblyName", "AssemblyClass" });
            sbFile.AppendLine(ScriptTable(dt));

            // Parameters are listed only when there are any; each parameter object must expose all
            // four listed properties.
            if (obj.Parameters.Count > 0)
            {
                sbFile.AppendLine(AddSection("Parameters"));
                var dt1 = GenerateCollectionPropertyTable(obj.Parameters, new[] { "Name", "DataType", "Precision", "Description" });
                sbFile.AppendLine(ScriptTable(dt1));
            }

            // dependencies
            sbFile.AppendLine(GetDependencies(obj, dep));

            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "aggregate_" + obj.ObjectId + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();
        }

        /// <summary>
        /// Same page pattern for an assembly. It writes assembly_{ObjectId}.html, the target both
        /// of the AS dependency links and of every AssemblyName link built in the property and
        /// collection tables.
        /// </summary>
        private static void GenerateAssemblyDocumentation(Assembly obj, IEnumerable<Dependency> dep)
        {
            #region Section Description

            var sbFile = new StringBuilder();

            //Cattura informazioni dal template
            var strHeader = GetHeader("Assemblies", "assemblies", "[" + obj.Name + "]");

            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));

            #endregion

            #region Section properties

            sbFile.AppendLine(AddSection("Properties"));
            var dt = GenerateObjectPropertyTable(obj, new[] { "Name", "Filename", "PermissionSet" });
            sbFile.AppendLine(ScriptTable(dt));

            #endregion

            #region dependencies

            sbFile.AppendLine(GetDependencies(obj, dep));

            #endregion

            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "assembly_" + obj.ObjectId + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();
        }

        /// <summary>
        /// Schema-qualified page for a T-SQL function. Parameters and result columns each get a
        /// section only when non-empty, so a scalar function with no columns shows just parameters.
        /// </summary>
        private static void GenerateSqlFunctionDocumentation(SqlUserDefinedFunction obj, IEnumerable<Dependency> dep)
        {
            #region Section Description

            var sbFile = new StringBuilder();

            //Cattura informazioni dal template
            var strHeader = GetHeader("Functions", "functions", "[" + obj.Schema + "].[" + obj.Name + "]");

            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));

            #endregion

            #region Section properties

            sbFile.AppendLine(AddSection("Properties"));
            var dt = GenerateObjectPropertyTable(obj, new[] { "Name", "Schema", "IsDeterministic", "IsTableValued" });
            sbFile.AppendLine(ScriptTable(dt));
            #endregion

            #region sezione Parameters

            if (obj.Parameters.Count > 0)
            {
                sbFile.AppendLine(AddSection("Parameters"));
                var dt1 = GenerateCollectionPropertyTable(obj.Parameters, new[] { "Name", "DataType", "Precision", "Description" });
                sbFile.AppendLine(ScriptTable(dt1));
            }

            #endregion

            #region Columns

            if (obj.Columns.Count > 0)
            {
                sbFile.AppendLine(AddSection("Columns"));
                // The DataType cell links to a type page unless the value is a built-in name in
                // LstTypes.
                var dt2 = GenerateCollectionPropertyTable(obj.Columns, new[] { "Name", "DataType", "Precision" });
                sbFile.AppendLine(ScriptTable(dt2));
            }
            #endregion

            #region dependencies

            sbFile.AppendLine(GetDependencies(obj, dep));

            #endregion

            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "function_" + obj.ObjectId + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();

        }

        /// <summary>
        /// Schema-qualified page for a CLR function. It shares the function_ prefix with T-SQL
        /// functions. ExecuteAsPrincipalId is rendered as CALLER, OWNER, SELF or a principal name
        /// by GenerateObjectPropertyTable.
        /// </summary>
        private static void GenerateClrFunctionDocumentation(ClrUserDefinedFunction obj, IEnumerable<Dependency> dep)
        {
            #region Section Description

            var sbFile = new StringBuilder();

            //Cattura informazioni dal template
            var strHeader = GetHeader("Functions", "functions", "[" + obj.Schema + "].[" + obj.Name + "]");

            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));

            #endregion

            #region Section properties

            sbFile.AppendLine(AddSection("Properties"));
            var dt = GenerateObjectPropertyTable(obj, new[] 
            { 
                        "Name", "Schema", "AssemblyName", "AssemblyClass", "AssemblyMethod", 
                        "ExecuteAsPrincipalId", "IsTableValued", "TableVariableName"
            });
            sbFile.AppendLine(ScriptTable(dt));


             
            #endregion

            #region sezione Parameters (solo se ci sono parameter)

            if (obj.Parameters.Count > 0)
            {
                sbFile.AppendLine(AddSection("Parameters"));
                // Unlike the T-SQL function table, this one also shows each parameter's default
                // value.
                var dt1 = GenerateCollectionPropertyTable(obj.Parameters, new[] { "Name", "DataType", "Precision", "DefaultValue", "Description" });
                sbFile.AppendLine(ScriptTable(dt1));
            }

            #endregion

            #region sezione Columns

            if (obj.Columns.Count > 0)
            {
                sbFile.AppendLine(AddSection("Columns"));
                var dt2 = GenerateCollectionPropertyTable(obj.Columns, new[] { "Name", "DataType", "Precision" });
                sbFile.AppendLine(ScriptTable(dt2));
            }

            #endregion

            #region dependencies

            sbFile.AppendLine(GetDependencies(obj, dep));

            #endregion


            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "function_" + obj.ObjectId + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();
        }

        /// <summary>
        /// Schema-qualified page for a default object. The Definition text is HTML-encoded by
        /// EncodeText, so SQL containing &lt; or &amp; shows literally instead of being read as
        /// markup.
        /// </summary>
        private static void GenerateDefaultDocumentation(Default obj, IEnumerable<Dependency> dep)
        {
            #region Section Description

            var sbFile = new StringBuilder();

            //Cattura informazioni dal template
            var strHeader = GetHeader("Defaults", "defaults", "[" + obj.Schema + "].[" + obj.Name + "]");

            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));

            #endregion

            #region Section properties

            sbFile.AppendLine(AddSection("Properties"));
            var dt = GenerateObjectPropertyTable(obj, new[] { "Name", "Schema", "CreateDate", "ModifyDate", "Definition" });
            sbFile.AppendLine(ScriptTable(dt));

            #endregion

            #region dependencies

            sbFile.AppendLine(GetDependencies(obj, dep));

            #endregion

            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "default_" + obj.ObjectId + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();

        }

        private static void GenerateStoredProcedureDocumentation(StoredProcedure obj, IEnumerable<Dependency> dep)
        {
            #region Section Description

            var sbFile = new StringBuilder();

            //Cattura informazioni dal template
            var strHeader = GetHeader("Stored procedures", "sps", "[" + obj.Schema + "].[" + obj.Name + "]");

            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));

            #endregion

            #region Section properties

            sbFile.AppendLine(AddSection("Properties"));
            var dt = GenerateObjectPropertyTable(obj, new[] { "Name", "Schema", "IsAutoExecuted", "IsExecutionReplicated", "IsReplicationSerializableOnly", "UsesAnsiNull", "UsesQuotedIdentifier" });
            sbFile.AppendLine(ScriptTable(dt));

            #endregion

            #region sezione Parameters (solo se ci sono parameter)

            if (obj.Parameters.Count > 0)
            {
                sbFile.AppendLine(AddSection("Parameters"));
                // Output and read-only flags appear per parameter; a parameter list of zero
                // entries skips the whole section.
                var dt1 = GenerateCollectionPropertyTable(obj.Parameters, new[] { "Name", "DataType", "Precision", "IsOutput", "IsReadOnly", "DefaultValue", "Description" });
                sbFile.AppendLine(ScriptTable(dt1));
            }

            #endregion

            #region dependencies

            sbFile.AppendLine(GetDependencies(obj, dep));

            #endregion

            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "sp_" + obj.ObjectId + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();
        }

        /// <summary>
        /// Schema-qualified page for a view, with one row per column. The page is
        /// view_{ObjectId}.html, which the V dependency links target.
        /// </summary>
        private static void GenerateViewDocumentation(View obj, IEnumerable<Dependency> dep)
        {
            #region Section Description

            var sbFile = new StringBuilder();

            //Cattura informazioni dal template
            var strHeader = GetHeader("Views", "views", "[" + obj.Schema + "].[" + obj.Name + "]");

            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));

            #endregion

            #region Section properties

            sbFile.AppendLine(AddSection("Properties"));
            var dt = GenerateObjectPropertyTable(obj, new[] { "Name", "Schema", "IsSchemaBound", "WithCheckOption", "UsesAnsiNull", "UsesQuotedIdentifier" });
            sbFile.AppendLine(ScriptTable(dt));

            #endregion

            #region sezione columns

            if (obj.Columns.Count > 0)
            {
                sbFile.AppendLine(AddSection("Columns"));
                var dt1 = GenerateCollectionPropertyTable(obj.Columns, new[] { "Name", "DataType", "Precision", "IsNullable", "IsComputed", "Description" });
                sbFile.AppendLine(ScriptTable(dt1));
            }

            #endregion

            #region dependencies

            sbFile.AppendLine(GetDependencies(obj, dep));

            #endregion

            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "view_" + obj.ObjectId + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();
        }

        /// <summary>
        /// Page for a CLR user-defined type. The file is named type_{Name}.html from the raw name,
        /// unlike id-keyed pages, matching links built from type names elsewhere.
        /// </summary>
        private static void GenerateUserDefinedType(UserDefinedType obj, IEnumerable<Dependency> dep)
        {

            #region Section Description

            var sbFile = new StringBuilder();

            //Cattura informazioni dal template
            var strHeader = GetHeader("Types", "types", "[" + obj.Schema + "].[" + obj.Name + "]");

            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));

            #endregion

            #region Section properties

            sbFile.AppendLine(AddSection("Properties"));
            var dt = GenerateObjectPropertyTable(obj, new[] { "Name", "Schema", "AssemblyName", "AssemblyClass" });
            sbFile.AppendLine(ScriptTable(dt));

            #endregion

            #region dependencies

            sbFile.AppendLine(GetDependencies(obj, dep));

            #endregion

            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "type_" + obj.Name + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();

        }

        /// <summary>
        /// A table type gets no properties table; its columns section is the main content and
        /// appears only when there is at least one column.
        /// </summary>
        private static void GenerateUserDefinedTableTypeDocumentation(UserDefinedTableType obj, IEnumerable<Dependency> dep)
        {
            #region Section Description

            var sbFile = new StringBuilder();

            //Cattura informazioni dal template
            var strHeader = GetHeader("Types", "types", "[" + obj.Schema + "].[" + obj.Name + "]");

            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));
 
            #endregion

            #region sezione columns

            if (obj.Columns.Count > 0)
            {
                sbFile.AppendLine(AddSection("Columns"));
                var dt = GenerateCollectionPropertyTable(obj.Columns, new[] { "Name", "DataType", "Length", "DefaultValue", "IsComputed", "Definition" });
                sbFile.AppendLine(ScriptTable(dt));
            }

            #endregion

            #region dependencies

            sbFile.AppendLine(GetDependencies(obj, dep));

            #endregion

            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "type_" + obj.Name + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();

        }

        /// <summary>
        /// Page for an alias data type, showing the base system type, length and nullability. Like
        /// the other type pages, it is keyed by name.
        /// </summary>
        private static void GenerateUserDefinedDataTypeDocumentation(UserDefinedDataType obj, IEnumerable<Dependency> dep)
        {
            #region Section Description

            var sbFile = new StringBuilder();

            //Cattura informazioni dal template
            var strHeader = GetHeader("Types", "types", "[" + obj.Schema + "].[" + obj.Name + "]");

            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));

            #endregion

            #region Section properties

            sbFile.AppendLine(AddSection("Properties"));
            var dt = GenerateObjectPropertyTable(obj, new[] { "Name", "SystemType", "Length", "IsNullable" });
            sbFile.AppendLine(ScriptTable(dt));

            #endregion

            #region dependencies

            sbFile.AppendLine(GetDependencies(obj, dep));

            #endregion

            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "type_" + obj.Name + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();

        }

        /// <summary>
        /// A database-level trigger has no schema, so its heading is just the bracketed name under
        /// "DDL Triggers". A table trigger gets "[schema].[name]" under "DML Triggers".
        /// </summary>
        private static void GenerateTriggerDocumentation(Trigger obj, IEnumerable<Dependency> dep)
        {
            #region Section Description

            var sbFile = new StringBuilder();

            //Cattura informazioni dal template
            string strHeader;
            if (obj.IsDatabaseTrigger)
                strHeader = GetHeader("DDL Triggers", "ddltriggers", "[" + obj.Name + "]");
            else
                strHeader = GetHeader("DML Triggers", "dmltriggers", "[" + obj.Schema + "].[" + obj.Name + "]");

            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));

            #endregion

            #region Section properties

            sbFile.AppendLine(AddSection("Properties"));
            // ParentObjectId is rendered as "DATABASE name" or as a link to the parent table page,
            // and Events as a comma-separated list. Both are done by GenerateObjectPropertyTable.
            var dt = GenerateObjectPropertyTable(obj, new[] { "Name", "Schema", "ParentObjectId", "IsDatabaseTrigger", "IsInsteadOf", "IsNotForReplication", "IsDisabled", "Events" });
            sbFile.AppendLine(ScriptTable(dt));

            #endregion

            #region dependencies

            sbFile.AppendLine(GetDependencies(obj, dep));

            #endregion

            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "trigger_" + obj.ObjectId + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();
        }

        /// <summary>
        /// CLR trigger page. It adds the assembly, class and method rows to the trigger layout and
        /// writes to the same trigger_ prefix.
        /// </summary>
        private static void GenerateClrTriggerDocumentation(ClrTrigger obj, IEnumerable<Dependency> dep)
        {
            #region Section Description

            var sbFile = new StringBuilder();

            //Cattura informazioni dal template
            string strHeader;
            // The branching is the same as in GenerateTriggerDocumentation.
            if (obj.IsDatabaseTrigger)
                strHeader = GetHeader("DDL Triggers", "ddltriggers", "[" + obj.Name + "]");
            else
                strHeader = GetHeader("DML Triggers", "dmltriggers", "[" + obj.Schema + "].[" + obj.Name + "]");

            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(obj.Description));

            #endregion

            #region Section properties

            sbFile.AppendLine(AddSection("Properties"));
            var dt = GenerateObjectPropertyTable(obj, new[] { "Name", "Schema", "ParentObjectId", "AssemblyName", "AssemblyClass", "AssemblyMethod", "IsDatabaseTrigger", "IsInsteadOf", "IsNotForReplication", "IsDisabled", "Events" });
            sbFile.AppendLine(ScriptTable(dt));

            #endregion

            #region dependencies

            sbFile.AppendLine(GetDependencies(obj, dep));

            #endregion

            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());
            // write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "trigger_" + obj.ObjectId + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();
        }

        /// <summary>
        /// Genera la documentazione del Table
        /// </summary>
        /// <param name="table"></param>
        private static void GenerateTableDocumentation(Table table, IEnumerable<Dependency> dep)
        {
            #region Section Description

            // Table page. Unlike the other generators, it builds three of its tables by hand
            // because their cells combine several columns or links.
            var sbFile = new StringBuilder();

            //Cattura informazioni dal template
            var strHeader = GetHeader("Tables", "tables", "[" + table.Schema + "].[" + table.Name + "]");

            // section description
            sbFile.AppendLine(AddSection("Description"));
            sbFile.AppendLine(AddDescription(table.Description));

            #endregion

            #region Section properties

            // The heading here reads "Table properties" where other pages use "Properties".
            sbFile.AppendLine(AddSection("Table properties"));

            var dt = GenerateObjectPropertyTable(table, new[] { "Name", "Schema", "CreateDate", "ModifyDate", "QuotedIdentifierStatus", "AnsiNullsStatus" });
            sbFile.AppendLine(ScriptTable(dt));

            #endregion

            #region Columns

            sbFile.AppendLine(AddSection("Columns"));

            // This section has no count check, so it is emitted even for a table with zero
            // columns. GenerateCollectionPropertyTable then never sets captions, so the header
            // shows raw property names and no rows.
            var dt1 = GenerateCollectionPropertyTable(table.Columns, new[] { "Name", "DataType", "Precision", "IsNullable", "IsComputed", "Description" });
            sbFile.AppendLine(ScriptTable(dt1));

            #endregion


            #region CheckConstraint

            // Check and default constraint sections appear only when the table has at least one of
            // each.
            if (table.CheckConstraints.Count > 0)
            {
                sbFile.AppendLine(AddSection("Check constraints"));
                var dt2 = GenerateCollectionPropertyTable(table.CheckConstraints, new[] { "Name", "Column", "Definition", "Description" });
                sbFile.AppendLine(ScriptTable(dt2));
            }
            #endregion

            #region DefaultConstraint

            if (table.DefaultConstraints.Count > 0)
            {
                sbFile.AppendLine(AddSection("Default constraints"));
                var dt3 = GenerateCollectionPropertyTable(table.DefaultConstraints, new[] { "Name", "Column", "Definition", "Description" });
                sbFile.AppendLine(ScriptTable(dt3));
            }

            #endregion

            #region ForeignKey

            // elabora solo le foreign key
            var dtf = new DataTable();
            // Foreign keys need a hand-built table: one cell holds all local columns and another
            // holds links to the referenced table for each column pair.
            if (table.ForeignKeys.Count > 0)
            {

                sbFile.AppendLine(AddSection("Foreign key constraints"));

                //Creazione dell colonne della table
                dtf.Columns.Add("Name");
                dtf.Columns.Add("Columns");
                dtf.Columns.Add("Foreign columns");
                dtf.Columns.Add("Description");

                // popola la table in modo manuale per la complessità dei dati
                foreach (ForeignKeyConstraint fk in table.ForeignKeys)
                {
                    var dr = dtf.NewRow();
                    // Encoded here because ScriptTable writes cell text unchanged.
                    dr["Name"] = EncodeText(fk.Name);
                    dr["Description"] = EncodeText(fk.Description);

                    var cols = new StringBuilder();
                    var fcols = new StringBuilder();

                    // Local and referenced columns are appended in step, one pair per iteration.
                    // Local columns A and B give "A,B," with a trailing comma.
                    foreach (var fkc in fk.Columns)
                    {
                        cols.Append(WebUtility.HtmlEncode(fkc.ParentColumnName) + ",");
                        // Each referenced column links to the referenced table's page by its
                        // object id and shows [schema].[table].[column], followed by a comma.
                        fcols.Append("<a href=\"table_" + fkc.ReferencedObjectId + ".html\">[" + WebUtility.HtmlEncode(fkc.ReferencedObjectSchema) + "].[" + WebUtility.HtmlEncode(fkc.ReferencedObjectName) + "]</a>.[" + WebUtility.HtmlEncode(fkc.ReferenceColumnName) + "],");
                    }
                    dr["Columns"] = cols.ToString();
                    // Holds links to table_{ReferencedObjectId}.html, the same name
                    // GenerateTableDocumentation writes for the referenced table.
                    dr["Foreign columns"] = fcols.ToString();

                    dtf.Rows.Add(dr);
                }

                sbFile.AppendLine(ScriptTable(dtf));

            }


            #endregion

            #region UniqueConstraint

            // dtf is replaced with a fresh DataTable, so the foreign key columns and rows from the
            // section above don't carry over.
            if (table.UniqueConstraints.Count > 0)
            {
                sbFile.AppendLine(AddSection("Unique constraints"));

                //Creazione dell colonne della table
                dtf = new DataTable();
                dtf.Columns.Add("Name");
                dtf.Columns.Add("Columns");
                dtf.Columns.Add("Description");


                // popola la table in modo manuale per la complessità dei dati

                foreach (UniqueConstraint uc in table.UniqueConstraints)
                {
                    var dr = dtf.NewRow();
                    dr["Name"] = EncodeText(uc.Name);
                    dr["Description"] = EncodeText(uc.Description);

                    var cols = new StringBuilder();

                    foreach (var column in uc.Columns)
                    {
                        // Column names are encoded one by one and joined with trailing commas, as
                        // in the foreign key section.
                        cols.Append(WebUtility.HtmlEncode(column.Name) + ",");

                    }
                    dr["Columns"] = cols.ToString();

                    dtf.Rows.Add(dr);
                }
                sbFile.AppendLine(ScriptTable(dtf));
            }
            #endregion

            #region PrimaryKeyConstraint

            // PrimaryKeyConstraint is a collection, so the section is skipped when it is empty and
            // otherwise lists every entry.
            if (table.PrimaryKeyConstraint.Count > 0)
            {
                sbFile.AppendLine(AddSection("Primary key"));

                //Creazione dell colonne della table
                dtf = new DataTable();
                dtf.Columns.Add("Name");
                dtf.Columns.Add("Columns");
                dtf.Columns.Add("Description");


                // popola la table in modo manuale per la complessità dei dati

                foreach (PrimaryKeyConstraint pk in table.PrimaryKeyConstraint)
                {
                    var dr = dtf.NewRow();
                    dr["Name"] = EncodeText(pk.Name);
                    dr["Description"] = EncodeText(pk.Description);

                    var cols = new StringBuilder();

                    foreach (var column in pk.Columns)
                    {
                        cols.Append(WebUtility.HtmlEncode(column.Name) + ",");

                    }
                    dr["Columns"] = cols.ToString();

                    dtf.Rows.Add(dr);
                }
                sbFile.AppendLine(ScriptTable(dtf));

            }

            #endregion


            #region Sezione Dependencies


            // Dependency links in both directions close the page, after all table sections.
            sbFile.AppendLine(GetDependencies(table, dep));

            #endregion


            // Filled only after all sections, so no placeholder replacement ever touches the
            // table's own data.
            strHeader = strHeader.Replace("@CONTENT", sbFile.ToString());

            // create and write file
            TextWriter tw = new StreamWriter(Path.Combine(_outputDir, "table_" + table.ObjectId + ".html"));
            tw.WriteLine(strHeader);
            tw.Close();
        }


        /// <summary>
        /// Builds two link lists from the same dependency rows. First come rows whose ObjectId is
        /// this object (what it uses), linked by ReferencedObjectId. Then come rows whose
        /// ReferencedObjectId is this object (what uses it), linked by ObjectId. A section heading
        /// is always written even when its list is empty. Each entry is followed by a separate ","
        /// line.
        /// </summary>
        private static string GetDependencies(BaseDbObject obj, IEnumerable<Dependency> dep)
        {
            var sbFile = new StringBuilder();

            #region Objects that "obj" depends on

            // The object name is encoded here because AddSection inserts its argument without
            // encoding.
            sbFile.AppendLine(AddSection("Objects that " + WebUtility.HtmlEncode(obj.Name) + " depends on"));

            // A deferred LINQ query, so dep is enumerated once for each list. Matching is by
            // ObjectId only.
            var deps = from n in dep
                       where n.ObjectId == obj.ObjectId
                       select n;

            foreach (var dependency in deps)
            {
                // Encoded once and reused as link text; for TT and TY it also forms the file name.
                var referencedName = WebUtility.HtmlEncode(dependency.ReferencedName);
                // Trim and ToUpper let a code stored padded or in lower case still match, so "u "
                // matches "U". A code with no case adds no link, but the "," line below is still
                // written.
                switch (dependency.ReferencedType.Trim().ToUpper())
                {
                    case "AF":
                        sbFile.AppendLine("<a href=\"aggregate_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    // FN, FS, FT, IF and TF all lead to function_ pages, because both function
                    // generators use that prefix regardless of kind.
                    case "FN":
                        sbFile.AppendLine("<a href=\"function_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "FS":
                        sbFile.AppendLine("<a href=\"function_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "FT":
                        sbFile.AppendLine("<a href=\"function_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "IF":
                        sbFile.AppendLine("<a href=\"function_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "P":
                        sbFile.AppendLine("<a href=\"sp_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "R":
                        sbFile.AppendLine("<a href=\"rule_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "SN":
                        sbFile.AppendLine("<a href=\"synonym" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "SQ":
                        sbFile.AppendLine("<a href=\"servicequeue_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "TA":
                        // TA and TR both point at trigger_ pages, which both trigger generators
                        // write.
                        sbFile.AppendLine("<a href=\"trigger_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "TF":
                        sbFile.AppendLine("<a href=\"function_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "TR":
                        sbFile.AppendLine("<a href=\"trigger_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "TT":
                        // Type pages are keyed by name, so this link uses the encoded name instead
                        // of an id.
                        sbFile.AppendLine("<a href=\"type_" + referencedName + ".html\">" + referencedName + "</a>");
                        break;
                    case "U":
                        sbFile.AppendLine("<a href=\"table_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "V":
                        sbFile.AppendLine("<a href=\"view_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "PS":
                        sbFile.AppendLine("<a href=\"partitionscheme_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "PF":
                        sbFile.AppendLine("<a href=\"partitionfunction_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "SE":
                        sbFile.AppendLine("<a href=\"service_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "CT":
                        sbFile.AppendLine("<a href=\"contract_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "BP":
                        sbFile.AppendLine("<a href=\"brokerpriority_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "SC":
                        sbFile.AppendLine("<a href=\"servicecontract_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "FC":
                        sbFile.AppendLine("<a href=\"fulltextcatalog_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "FI":
                        sbFile.AppendLine("<a href=\"fulltextindex_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "MT":
                        sbFile.AppendLine("<a href=\"messagetype_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "XS":
                        sbFile.AppendLine("<a href=\"xmlschemacollection_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "AS":
                        sbFile.AppendLine("<a href=\"assembly_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "IX":
                        sbFile.AppendLine("<a href=\"index_" + dependency.ReferencedObjectId + ".html\">" + referencedName + "</a>");
                        break;
                    case "TY":
                        sbFile.AppendLine("<a href=\"type_" + referencedName + ".html\">" + referencedName + "</a>");
                        break;
                }

                // chiudo riga
                sbFile.AppendLine(",");
            }

            #endregion

            #region Object that depend on "obj"

            // The reverse direction: rows whose referenced object is this one. The link is built
            // from the depending object's own id, name and type.
            deps = from n in dep
                   where n.ReferencedObjectId == obj.ObjectId
                   select n;

            // Encoded for the same reason as the first heading.
            sbFile.AppendLine(AddSection("Object that depend on " + WebUtility.HtmlEncode(obj.Name) + ""));

            foreach (var dependency in deps)
            {
                // The depending object's name, encoded for use as link text and, for TT and TY, as
                // the file name.
                var name = WebUtility.HtmlEncode(dependency.Name);
                // The switch here uses Type, not ReferencedType, because the link goes to the
                // depending object.
                switch (dependency.Type.Trim().ToUpper())
                {
                    case "AF":
                        sbFile.AppendLine("<a href=\"aggregate_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "FN":
                        sbFile.AppendLine("<a href=\"function_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "FS":
                        sbFile.AppendLine("<a href=\"function_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "FT":
                        sbFile.AppendLine("<a href=\"function_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "IF":
                        sbFile.AppendLine("<a href=\"function_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "P":
                        sbFile.AppendLine("<a href=\"sp_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "R":
                        sbFile.AppendLine("<a href=\"rule_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "SN":
                        sbFile.AppendLine("<a href=\"synonym" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "SQ":
                        sbFile.AppendLine("<a href=\"servicequeue_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "TA":
                        sbFile.AppendLine("<a href=\"trigger_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "TF":
                        sbFile.AppendLine("<a href=\"function_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "TR":
                        sbFile.AppendLine("<a href=\"trigger_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "TT":
                        // As in the first list, type pages are reached by name rather than id.
                        sbFile.AppendLine("<a href=\"type_" + name + ".html\">" + name + "</a>");
                        break;
                    case "U":
                        sbFile.AppendLine("<a href=\"table_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "V":
                        sbFile.AppendLine("<a href=\"view_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "PS":
                        sbFile.AppendLine("<a href=\"partitionscheme_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "PF":
                        sbFile.AppendLine("<a href=\"partitionfunction_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "SE":
                        sbFile.AppendLine("<a href=\"service_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "CT":
                        sbFile.AppendLine("<a href=\"contract_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "BP":
                        sbFile.AppendLine("<a href=\"brokerpriority_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "SC":
                        sbFile.AppendLine("<a href=\"servicecontract_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "FC":
                        sbFile.AppendLine("<a href=\"fulltextcatalog_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "FI":
                        sbFile.AppendLine("<a href=\"fulltextindex_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "MT":
                        sbFile.AppendLine("<a href=\"messagetype_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "XS":
                        sbFile.AppendLine("<a href=\"xmlschemacollection_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "AS":
                        sbFile.AppendLine("<a href=\"assembly_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "IX":
                        sbFile.AppendLine("<a href=\"index_" + dependency.ObjectId + ".html\">" + name + "</a>");
                        break;
                    case "TY":
                        sbFile.AppendLine("<a href=\"type_" + name + ".html\">" + name + "</a>");
                        break;
                }

                // chiudo riga
                sbFile.AppendLine(",");
            }

            #endregion

            return sbFile.ToString();

        }

        /// <summary>
        /// Wraps the heading in an h2 with class dtH2 without encoding it. Callers pass fixed
        /// literals or names they have already encoded.
        /// </summary>
        private static string AddSection(string sectionName)
        {
            var content = new StringBuilder();

            content.AppendLine("<h2 class=\"dtH2\">" + sectionName + "</h2>");

            return content.ToString();
        }

        /// <summary>
        /// aggiunge una sezione al documento con una decsrizione in testo
        /// </summary>
        /// <param name="description"></param>
        /// <returns></returns>
        private static string AddDescription(string description)
        {
            // Unlike AddSection, this encodes its input, so description text is always shown
            // literally inside the desc span.
            var content = new StringBuilder();

            content.AppendLine("<span class=\"desc\">");
            content.AppendLine(WebUtility.HtmlEncode(description));
            content.AppendLine("</span>");

            return content.ToString();
        }


        /// <summary>
        /// Genera la table dell'html prendendo in input una datatable
        /// </summary>
        /// <returns></returns>
        private static string ScriptTable(DataTable dt)
        {
            // Renders any DataTable as an HTML table with class dtTABLE. A table with no columns
            // yields an empty string, so callers can append the result without checking.
            var sb = new StringBuilder();

            // se la table ha delle colonne la genero
            if (dt.Columns.Count > 0)
            {
                sb.AppendLine("<table class=\"dtTABLE\">");

                sb.AppendLine("<thead>");
                sb.AppendLine("<tr>");

                // The cell loop runs by index over this count, so each row outputs exactly one
                // cell per column, in column order.
                int colCount = dt.Columns.Count;
                foreach (DataColumn dc in dt.Columns)
                {
                    // Caption, not ColumnName, is the visible header. Caption defaults to the
                    // column name unless GenerateCollectionPropertyTable has set a display name.
                    sb.AppendLine("<th>" + dc.Caption + "</th>");
                }

                sb.AppendLine("</tr>");
                sb.AppendLine("</thead>");

                foreach (DataRow dr in dt.Rows)
                {
                    sb.AppendLine("<tr>");
                    for (int x = 0; x < colCount; x++)
                    {
                        sb.AppendLine("<td>");
                        // Cell text is written raw, so it can carry link markup. DBNull prints as
                        // an empty string, leaving unset cells blank.
                        sb.AppendLine(dr[x].ToString());
                        sb.AppendLine("</td>");
                    }
                    sb.AppendLine("</tr>");
                }

                sb.AppendLine("</table>");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds a two-column Name/Value table with one row per requested property, in the order
        /// given. Each property is found by exact public name on the runtime type. Its label comes
        /// from DisplayNameAttribute when present, otherwise the property name. Four names get
        /// special rendering; every other value is encoded text.
        /// </summary>
        private static DataTable GenerateObjectPropertyTable(object obj, IEnumerable<string> properties)
        {
            // oggetto tbale
            var dt = new DataTable();
            //intestazione colonne
            dt.Columns.Add("Name");
            dt.Columns.Add("Value");

            // cicla tutte le proprietà e le aggiunge alla table
            foreach (string s in properties)
            {
                // GetProperty is case-sensitive, so each requested name must match a public
                // property of the runtime type exactly.
                var prop = obj.GetType().GetProperty(s);
                // se si può leggere fai
                if (prop.CanRead)
                {
                    // genero rigaSS
                    DataRow dr = dt.NewRow();

                    // recupero il  valore
                    object value = prop.GetValue(obj, null);

                    // se la proprietà ha displaypropertyattribute la uso per il valore del nome della proprietà
                    string propertyName;
                    // An empty display name counts as none, so the property name is used. The
                    // attribute lookup runs a second time below to fetch the value.
                    if (!string.IsNullOrEmpty(GetAttributeDisplayName(prop)))
                    {
                        // caso controllato con attributo
                        propertyName = GetAttributeDisplayName(prop);
                    }
                    else
                    {
                        // se no uso il name della proprietà
                        propertyName = prop.Name;
                    }

                    dr["Name"] = propertyName;

                    // trasformo alcuni valori in link
                    // controllo per DataType
                    switch (s)
                    {
                        case "AssemblyName":
                            // AssemblyName is rendered as a link, so the object must also expose
                            // an AssemblyId property. Id 65536 and name Utils give a link to
                            // assembly_65536.html with text Utils.
                            var assemblyId = obj.GetType().GetProperty("AssemblyId").GetValue(obj, null);
                            dr["Value"] = "<a href=\"assembly_" + assemblyId + ".html\">" + EncodeText(value) + "</a>";
                            break;
                        case "ExecuteAsPrincipalId":
                            // Parsed from the value's text. 0 gives CALLER, any negative gives
                            // OWNER, and 1 gives SELF. Any other id, such as 7, shows the encoded
                            // ExecuteAsPrincipal property instead.
                            int principalId = int.Parse(value.ToString());
                            if (principalId== 0)
                                dr["Value"] = "CALLER";
                            else
                            {
                                if (principalId < 0)
                                    dr["Value"] = "OWNER";
                                else if (principalId==1)
                                    dr["Value"] = "SELF";
                                else 
                                    dr["Value"] = EncodeText(obj.GetType().GetProperty("ExecuteAsPrincipal").GetValue(obj, null));
                            }
                            break;
                        case "ParentObjectId":
                            // Only triggers turn the parent id into a link; any other type with a
                            // ParentObjectId shows it as plain encoded text.
                            if (obj.GetType() == typeof(ClrTrigger) || obj.GetType() == typeof(Trigger))
                            {
                                // Compared as text with "0". A trigger in database Sales with
                                // parent 0 reads "DATABASE Sales". Parent 42 with schema dbo and
                                // table Orders gives a link to table_42.html reading
                                // [dbo].[Orders].
                                if (obj.GetType().GetProperty("ParentObjectId").GetValue(obj, null).ToString() == "0")
                                    dr["Value"] = "DATABASE " + WebUtility.HtmlEncode(_dbName);
                                else
                                    dr["Value"] = "<a href=\"table_" + obj.GetType().GetProperty("ParentObjectId").GetValue(obj, null) + ".html\" >[" + EncodeText(obj.GetType().GetProperty("ParentObjectSchema").GetValue(obj, null)) + "].[" + EncodeText(obj.GetType().GetProperty("ParentObjectName").GetValue(obj, null)) + "]</a>";
                            }
                            else
                            {
                                dr["Value"] = EncodeText(value);
                            }
                            break;
                        case "Events":
                            // The events are joined in collection order, each followed by ", ".
                            // INSERT and UPDATE give "INSERT, UPDATE, ".
                            var events = (StringCollection)obj.GetType().GetProperty("Events").GetValue(obj, null);
                            var sb = new StringBuilder();
                            foreach (string eventName in events)
                            {
                                sb.Append(WebUtility.HtmlEncode(eventName) + ", ");
                            }
                            dr["Value"] = sb.ToString();
                            break;
                        default:
                            // Any other property is shown as the HTML-encoded ToString of its
                            // value.
                            dr["Value"] = EncodeText(value);
                            break;
                    }

                    dt.Rows.Add(dr);
                }
            }

            return dt;
        }

        /// <summary>
        /// Builds one column per requested property name and one row per element, so each element
        /// must expose every listed property. The parameter is IEnumerable&lt;object&gt;, and
        /// covariance lets any collection of reference-typed items be passed. Column names stay the
        /// raw property names, so dr[s] and Columns[s] can index by them; only the Caption changes.
        /// </summary>
        private static DataTable GenerateCollectionPropertyTable(IEnumerable<object> list, IEnumerable<string> properties)
        {
            // oggetto tbale
            var dt = new DataTable();



            // creazione colonne

            foreach (string p in properties)
            {
                // Columns are added before any element is read, so an empty list still yields a
                // header with these names and no rows.
                dt.Columns.Add(p);

            }

            // cicla tutti gli elementi deella lista
            foreach (object obj in list)
            {
                DataRow dr = dt.NewRow();


                // cicla tutte le proprietà e le aggiunge alla table
                foreach (string s in properties)
                {
                    // Looked up per element on its runtime type, so a mixed list works as long as
                    // each type has the property.
                    var prop = obj.GetType().GetProperty(s);

                    // se la proprietà ha displaypropertyattribute la uso
                    string propertyName;
                    // The caption is reassigned on every element, so the last element's display
                    // name wins. With no elements, captions are never set and stay equal to the
                    // column names.
                    if (!string.IsNullOrEmpty(GetAttributeDisplayName(prop)))
                    {
                        // caso controllato con attributo
                        propertyName = GetAttributeDisplayName(prop);
                    }
                    else
                    {
                        // se no uso il name della proprietà
                        propertyName = prop.Name;
                    }
                    // setto l'intestazione di colonna
                    dt.Columns[s].Caption = propertyName;
                    // se si può leggere fai
                    if (prop.CanRead)
                    {
                        // recupero il  valore

                        object value = prop.GetValue(obj, null);

                        // trasformo alcuni valori in link

                        // controllo per DataType
                        switch (s)
                        {
                            case "AssemblyName":
                                // Same link as in the object table. The element must also expose
                                // an AssemblyId property.
                                var id = obj.GetType().GetProperty("AssemblyId").GetValue(obj, null);
                                dr[s] = "<a href=\"assembly_" + id + ".html\">" + EncodeText(value) + "</a>";
                                break;
                            case "DataType":
                                // The whole value must equal a listed name after upper-casing:
                                // "int" matches INT and stays plain text. A value such as
                                // "PhoneNumber" is not in the list and becomes a link to
                                // type_PhoneNumber.html. A value carrying extra text beyond the
                                // bare name would not match either.
                                if (LstTypes.Contains(value.ToString().ToUpper()))
                                {
                                    dr[s] = EncodeText(value);
                                }
                                else
                                    dr[s] = "<a href=\"type_" + EncodeText(value) + ".html\">" + EncodeText(value) + "</a>";

                                break;
                            default:
                                dr[s] = EncodeText(value);
                                break;
                        }



                    }
                }
                // A property that cannot be read leaves its cell unset, which ScriptTable prints
                // as empty.
                dt.Rows.Add(dr);
            }

            return dt;
        }


        /// <summary>
        /// Passes null through unchanged; any other value becomes the HTML-encoded text of its
        /// ToString, so numbers and booleans are shown as text too.
        /// </summary>
        private static object EncodeText(object value)
        {
            if (value == null)
                return null;

            return WebUtility.HtmlEncode(value.ToString());
        }

        /// <summary>
        /// Returns the DisplayName of the first DisplayNameAttribute, searching inherited
        /// attributes as well, or null when the property has none.
        /// </summary>
        private static string GetAttributeDisplayName(PropertyInfo property)
        {
            object[] attrs = property.GetCustomAttributes(typeof(DisplayNameAttribute), true);
            if (attrs.Length == 0)
                return null;

            return ((DisplayNameAttribute)attrs[0]).DisplayName;
        }

        private static string GetHeader(string objectTypeName, string objectTypes, string fullObjectName)
        {
            // copia il content e 
            string content = ContentHeader;
            // da sostituire nelle varie pagine
            content = content.Replace("@DBNAME", WebUtility.HtmlEncode(_dbName));
            // This runs before the @OBJECTTYPES replacement, which would otherwise take the prefix
            // of @OBJECTTYPESNAME and leave "NAME" behind.
            // objectTypeName is inserted without HTML encoding, so callers pass only fixed
            // literals.
            content = content.Replace("@OBJECTTYPESNAME", objectTypeName);
            // objectTypes is likewise inserted raw; callers pass fixed lowercase literals such as
            // "tables" or "sps".
            content = content.Replace("@OBJECTTYPES", objectTypes);
            // Brackets pass through encoding unchanged, while characters such as & or < in a
            // schema or object name are escaped.
            content = content.Replace("@OBJECTNAME", WebUtility.HtmlEncode(fullObjectName));

            return content;
        }

        private static string LoadContentHeader()
        {
            // A relative path, so it resolves against the process's current directory rather than
            // the output folder. It is called once from the static constructor, and the text is
            // cached in ContentHeader.
            string content = File.ReadAllText(@"Template\content_template.html");

            return content;
        }
    }
}
