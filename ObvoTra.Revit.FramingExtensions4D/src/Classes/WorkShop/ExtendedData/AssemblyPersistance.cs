/*
 * Finds or creates the Revit extensible-storage schema under which the Smart Assemblies tool keeps
 * its information. Both public lookups key on one fixed GUID. GetSchema only reads, while
 * GetOrCreateSchema builds the schema through CreateSchema when none is loaded. Either one
 * swallows exceptions and returns null.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;


namespace ObvoTra.Revit.FramingExtensions4D.Classes.WorkShop.ExtendedData
{
    public static class AssemblyPersistance
    {   
        const string _schemaName = "tools4Revit_SmartAssembliesInfo";
        const string _documentation= "Schema for Smart Assemblies tool information.";
        const string _fieldName="Info";
        const string _configurationFieldName="Configuration";
        
        /// <summary>
        /// Both lookup and creation key on this GUID, so changing it leaves data stored under the
        /// old schema unreachable through these methods.
        /// </summary>
        static Guid _schemaGuid = new Guid("0C881CE1-1CD3-4ACE-B67D-F0203F4CD53E");

        public static string FieldName { get { return _fieldName; } }
        public static string ConfigurationFieldName { get { return _configurationFieldName; } }
        
        static Schema CreateSchema()
        {   
            SchemaBuilder schemaBuilder = new SchemaBuilder(_schemaGuid);
            schemaBuilder.SetReadAccessLevel(AccessLevel.Public);
            schemaBuilder.SetWriteAccessLevel(AccessLevel.Public);
            schemaBuilder.SetVendorId("VENDOR_ID_PLACEHOLDER");
            schemaBuilder.SetSchemaName(_schemaName);
            schemaBuilder.SetDocumentation(_documentation);

            // The schema has this single map field from string keys to string values, and callers
            // address it through FieldName.
            FieldBuilder infoFieldBuilder=schemaBuilder.AddMapField(_fieldName,typeof(string),typeof(string));
            
            infoFieldBuilder.SetDocumentation(_documentation);
            
            return schemaBuilder.Finish();
        }

        /// <summary>
        /// Null means either no schema with this GUID is loaded or Lookup threw, and this method
        /// never creates one.
        /// </summary>
        public static Schema GetSchema()
        {
            try
            {
                return Schema.Lookup(_schemaGuid);
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// An existing schema is reused, and any failure in lookup or building yields null, so
        /// callers must check the result.
        /// </summary>
        public static Schema GetOrCreateSchema()
        {
            try
            {
                Schema schema;

                schema = Schema.Lookup(_schemaGuid);

                if (schema == null)
                {
                    schema = CreateSchema();
                }
                return schema;
            }
            catch (Exception)
            {   
            }   
            return null;
        }
    }
}
