/*
 * Writes a TxTransferFile to disk with BinaryFormatter and reads one back. When reading, every
 * type named in the stream must first pass a nested SerializationBinder that accepts only a fixed
 * set of types. Serialize writes to the path held in the object's own FileName, so FileName must
 * be set before the call; DeSerialize takes its path as an argument. A SerializationException is
 * shown in a dialog and turned into false or null. Other exceptions reach the caller, and the
 * stream is closed by finally once it has been opened.
 */
using System;

using System.IO;
using System.Data;
using System.Reflection;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using MelveZo.MessageDialogs;

namespace MelveZo.Serializer
{
    /// <summary>
    /// TxSerializer object that serialize and deserialize file between user
    /// </summary>
    public class TxSerializer
    {

        /// <summary>
        /// Serialize TxTransferFile object
        /// The file will be written as FileName coming in TxTransferFile
        /// </summary>
        /// <param name="t">Object of type TxTransferFile</param>
        public static Boolean Serialize(TxTransferFile t)
        {
            Boolean bReturn = true;
            // FileMode.Create overwrites an existing file; because this runs before the try, a bad
            // path throws straight to the caller with no dialog.
            FileStream fs = new FileStream(t.FileName, FileMode.Create);

            BinaryFormatter formater = new BinaryFormatter();

            try
            {
                // The whole object graph is written, including both DataSets and everything they
                // hold.
                formater.Serialize(fs, t);
                
            }
            catch (System.Runtime.Serialization.SerializationException exp)
            {
                TxMessageDialog.Show("Failed to serialize. Reason: " + exp.Message);
                bReturn = false;
            }
            finally
            {
                // Closing here releases the file even when an exception other than
                // SerializationException escapes.
                fs.Close();
            }

            return (bReturn); 
        }

        /// <summary>
        /// Deserialize file into TxTransferFile object
        /// </summary>
        /// <param name="strFileName">File name to de serialize</param>
        /// <returns>The deserialized object, or null on failure</returns>
        public static TxTransferFile DeSerialize(String strFileName)
        {
            TxTransferFile t = null;
            // FileMode.Open throws if the file does not exist, before the try, so the caller gets
            // that exception rather than null.
            FileStream fs = new FileStream(strFileName, FileMode.Open);
            

            try
            {
                BinaryFormatter formater = new BinaryFormatter();
                // The binder is set before Deserialize so that each type named in the stream goes
                // through BindToType.
                formater.Binder = new TransferFileBinder();
                // An allowed root object that is not a TxTransferFile makes this cast throw
                // InvalidCastException, which is not caught here.
                t = (TxTransferFile)formater.Deserialize(fs);
            }
            catch (System.Runtime.Serialization.SerializationException exp)
            {
                TxMessageDialog.Show("Failed to deserialize. Reason: " + exp.Message);
            }
            finally
            {
                fs.Close();
            }

            return (t);
        }

        /// <summary>
        /// Restricts the types that may be created while reading a transfer file.
        /// </summary>
        private sealed class TransferFileBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Passing false makes an unresolvable name return null instead of throwing, and
                // that case is turned into the SerializationException below.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null)
                {
                    throw new SerializationException("Unknown type " + typeName);
                }

                bool allowed = IsAllowed(type);

                if (!allowed)
                {
                    throw new SerializationException("Type not allowed: " + typeName);
                }

                return type;
            }

            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    // An array is judged by its element type, so Int32[] passes because Int32 is
                    // primitive, and jagged arrays recurse once per level.
                    return IsAllowed(type.GetElementType());
                }
                if (type.IsGenericType)
                {
                    foreach (Type arg in type.GetGenericArguments())
                    {
                        if (!IsAllowed(arg))
                        {
                            return false;
                        }
                    }
                    // Once every argument passes, the open definition is checked. For
                    // List<string>, string passes first, then List<> passes through the
                    // System.Collections.Generic namespace test below.
                    type = type.GetGenericTypeDefinition();
                }

                Assembly asm = type.Assembly;
                string ns = type.Namespace ?? "";
                // Any type defined in the same assembly as TxTransferFile is accepted without
                // further checks.
                if (asm == typeof(TxTransferFile).Assembly)
                {
                    return true;
                }
                if (asm == typeof(DataSet).Assembly)
                {
                    // From the System.Data assembly, only these three types and enums in the
                    // System.Data namespace are accepted.
                    return type == typeof(DataSet) || type == typeof(DataTable)
                        || type == typeof(PropertyCollection)
                        || (type.IsEnum && ns == "System.Data");
                }
                // A type from any other assembly is refused, and so is any delegate type, even one
                // from the core library.
                if (asm != typeof(object).Assembly || typeof(Delegate).IsAssignableFrom(type))
                {
                    return false;
                }
                // Nullable<> matches the open definition reached at 631, so Nullable<DateTime>
                // passes. UnitySerializationHolder is matched by its full name only.
                return type.IsPrimitive || type.IsEnum
                    || type == typeof(string) || type == typeof(decimal)
                    || type == typeof(DateTime) || type == typeof(TimeSpan)
                    || type == typeof(Guid) || type == typeof(DBNull)
                    || type == typeof(Version)
                    || type == typeof(Nullable<>)
                    || type.FullName == "System.UnitySerializationHolder"
                    || ns == "System.Collections" || ns == "System.Collections.Generic";
            }
        }
    }
}
