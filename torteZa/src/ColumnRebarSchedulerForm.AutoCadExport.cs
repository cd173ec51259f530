/*
 * Writes a rebar schedule held in a DataTable into an AutoCAD drawing through late-bound COM. It
 * first attaches to a running AutoCAD or starts one, then picks the drawing to write into. It then
 * calls CreateAutoCADLayers on the document, then DrawRebarScheduleInAutoCAD on its model space,
 * and ends with a zoom to extents. Progress goes to LogMessage, and any failure reaches the caller
 * as one exception.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.XtraEditors;
using ETABSv1;

namespace torteZa
{
    public partial class ColumnRebarSchedulerForm : Form
    {
        #region AutoCAD Export Implementation

        /// <summary>
        /// The schedule table is not read here; it is handed unchanged to
        /// DrawRebarScheduleInAutoCAD once a document and its model space are ready.
        /// </summary>
        private void ExportRebarScheduleToAutoCAD(DataTable scheduleData)
        {
            try
            {
                LogMessage("Starting AutoCAD export using proven method...");

                // AutoCAD COM setup
                dynamic acadApp = null;
                // These are dynamic, so every member access on them is resolved at runtime, and a
                // missing member throws into the outer catch.
                dynamic acadDoc = null;
                dynamic modelSpace = null;

                // Try to connect to existing AutoCAD instance
                try
                {
                    acadApp = Marshal.GetActiveObject("AutoCAD.Application");
                    if (acadApp != null)
                    {
                        try
                        {
                            // Reading Version checks that the running instance actually answers;
                            // if the call throws, the reference is dropped so a new instance is
                            // started below.
                            var version = acadApp.Version;
                            LogMessage("Connected to existing AutoCAD instance");
                        }
                        catch
                        {
                            acadApp = null;
                        }
                    }
                }
                catch
                {
                    // No running instance available
                }

                // Start AutoCAD if not running
                if (acadApp == null)
                {
                    LogMessage("Starting AutoCAD...");
                    // The version-neutral ProgID is tried first, then numbered ones from highest
                    // to lowest; the first one that creates an instance ends the loop.
                    string[] progIds = { 
                        "AutoCAD.Application",
                        "AutoCAD.Application.24",
                        "AutoCAD.Application.23",
                        "AutoCAD.Application.22",
                        "AutoCAD.Application.21",
                        "AutoCAD.Application.20",
                        "AutoCAD.Application.19",
                        "AutoCAD.Application.18"
                    };

                    foreach (string progId in progIds)
                    {
                        try
                        {
                            // GetTypeFromProgID returns null for an unregistered ProgID, which
                            // makes CreateInstance throw, and the catch then moves on to the next
                            // entry.
                            acadApp = Activator.CreateInstance(Type.GetTypeFromProgID(progId));
                            if (acadApp != null)
                            {
                                acadApp.Visible = true;
                                LogMessage("AutoCAD started successfully");
                                break;
                            }
                        }
                        catch
                        {
                            continue;
                        }
                    }
                }

                if (acadApp == null)
                {
                    throw new Exception("Could not start AutoCAD. Please make sure AutoCAD is installed.");
                }

                LogMessage("Preparing AutoCAD document...");

                // Get or create document
                acadDoc = acadApp.ActiveDocument;
                if (acadDoc == null)
                {
                    acadDoc = acadApp.Documents.Add();
                }
                else
                {
                    try
                    {
                        // A drawing that already has content is left untouched; the schedule goes into a new document
                        modelSpace = acadDoc.ModelSpace;
                        // An empty active drawing is reused as is; one with any entities is left
                        // alone, and the schedule goes into a freshly added document.
                        if (modelSpace.Count > 0)
                        {
                            LogMessage("Creating new document...");
                            acadDoc = acadApp.Documents.Add();
                            modelSpace = acadDoc.ModelSpace;
                            // Deleting runs from the last index down so removing item i does not
                            // shift the items still to visit; with three items it deletes 2, then
                            // 1, then 0.
                            for (int i = modelSpace.Count - 1; i >= 0; i--)
                            {
                                try
                                {
                                    modelSpace.Item(i).Delete();
                                }
                                catch
                                {
                                    // Skip items that can't be deleted
                                }
                            }
                        }
                    }
                    catch
                    {
                        // If we can't access modelSpace, create a new document
                        try
                        {
                            // If model space could not be read, a new document is tried; if that
                            // also fails, the current document stays in use.
                            acadDoc = acadApp.Documents.Add();
                        }
                        catch
                        {
                            // Keep the current document
                        }
                    }
                }

                // Get ModelSpace
                modelSpace = acadDoc.ModelSpace;

                LogMessage("Creating layers...");
                // Layers are set up on the document before any schedule entities are drawn into
                // model space.
                CreateAutoCADLayers(acadDoc);

                LogMessage("Drawing rebar schedule...");
                DrawRebarScheduleInAutoCAD(modelSpace, scheduleData);

                LogMessage("Finalizing drawing...");
                // Zoom extents
                acadDoc.SendCommand("_ZOOM _E ");

                LogMessage("Rebar schedule successfully created in AutoCAD");
            }
            catch (Exception ex)
            {
                // Only the inner message is carried into the new exception; its type and stack
                // trace are not kept.
                throw new Exception("Failed to export to AutoCAD: " + ex.Message);
            }
        }
        #endregion
    }
}
