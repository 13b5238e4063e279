/*
 * Builds an in-memory model of a small database named Shop and asks the generator to write its
 * pages. The model holds an alias type, a table with three columns and a primary key, a view and a
 * procedure, plus two dependency rows. The generator writes one page per object into the folder
 * given as the first argument. The same dependency list is passed with every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DBDocumentation;
using ObjectHelper;
using ObjectHelper.DBObjectType;

namespace DBDocumentation.Example
{
    /// <summary>
    /// Plays the caller's part: fills a small database's objects in code and writes one page for
    /// each into the folder named by the first argument. Run it from the folder that holds
    /// Template/.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            // The first argument is required; with none, args[0] throws before any folder or page
            // is made.
            var outputDir = args[0];
            // CreateDirectory also succeeds when the folder already exists, so a rerun writes into
            // the same folder.
            Directory.CreateDirectory(outputDir);

            var phone = new UserDefinedDataType { ObjectId = 257, Name = "PhoneNumber", Schema = "dbo", SystemType = "varchar", Length = 20, IsNullable = true, Description = "A phone number in international format." };

            var customer = new Table { ObjectId = 101, Name = "Customer", Schema = "dbo", CreateDate = new DateTime(2024, 1, 10), ModifyDate = new DateTime(2024, 3, 5), QuotedIdentifierStatus = true, AnsiNullsStatus = true, Description = "The shop's customers." };
            customer.Columns.Add(new Column { Name = "CustomerId", DataType = "int", Precision = 10, Description = "Key of the customer." });
            customer.Columns.Add(new Column { Name = "FullName", DataType = "nvarchar", Description = "Name and surname." });
            // Taking phone.Name keeps the column's DataType equal to the alias type's name, which
            // is what that type's page file is named after.
            customer.Columns.Add(new Column { Name = "Phone", DataType = phone.Name, IsNullable = true, Description = "Where to call the customer." });
            var primaryKey = new PrimaryKeyConstraint { Name = "PK_Customer", Description = "One row a customer." };
            primaryKey.Columns.Add(new IndexColumn { Name = "CustomerId", IndexColumnId = 1 });
            customer.PrimaryKeyConstraint.Add(primaryKey);

            var view = new View { ObjectId = 102, Name = "CustomerPhones", Schema = "dbo", UsesAnsiNull = true, UsesQuotedIdentifier = true, Description = "Customers that can be called." };
            view.Columns.Add(new Column { Name = "FullName", DataType = "nvarchar" });
            view.Columns.Add(new Column { Name = "Phone", DataType = phone.Name });

            var procedure = new StoredProcedure { ObjectId = 103, Name = "GetCustomer", Schema = "dbo", UsesAnsiNull = true, UsesQuotedIdentifier = true, Description = "Reads one customer by key." };
            procedure.Parameters.Add(new Parameter { Name = "@CustomerId", DataType = "int", Precision = 10, Description = "Key of the customer to read." });

            // Both rows reference the customer table by its ObjectId, so the table's page lists
            // the view and the procedure as objects that depend on it.
            var dependencies = new List<Dependency>
            {
                new Dependency { ObjectId = view.ObjectId, Name = view.Name, Type = "V", ReferencedObjectId = customer.ObjectId, ReferencedName = customer.Name, ReferencedType = "U" },
                new Dependency { ObjectId = procedure.ObjectId, Name = procedure.Name, Type = "P", ReferencedObjectId = customer.ObjectId, ReferencedName = customer.Name, ReferencedType = "U" }
            };

            // Typing the list as the base class lets one loop hand every kind to the same call;
            // four objects give four pages.
            var objects = new List<BaseDbObject> { customer, phone, view, procedure };
            foreach (var obj in objects)
            {
                DbDocumentationGenerator.GenerateObjectDocumentationFile(obj, "Shop", outputDir, dependencies);
            }

            Console.WriteLine("Wrote " + objects.Count + " pages to " + outputDir);
        }
    }
}
