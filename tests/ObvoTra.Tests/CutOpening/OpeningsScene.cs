using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig;
using ObvoTra.CutOpening.Structural.MepOpenings.MepOpeningsConfig.ConfigClassesVM;
using ObvoTra.CutOpening.Structural.MepOpenings.UI.Forms.InsertModifyOpenings;
using ObvoTra.CutOpening.Structural.Models.Collections;
using ObvoTra.CutOpening.Structural.Models.CuttingElements;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.CutOpening.Structural.Persistance.MepOpeningFamilies;
using ObvoTra.ElementExtentions;
using Xunit;

namespace ObvoTra.Tests.CutOpening
{
    /// <summary>
    /// What the CutOpening tests share: a fresh data folder (XDG_CONFIG_HOME), a document, and when asked a wall
    /// 1 ft thick along X crossed by two rectangular ducts (1 × 0.5 ft) at x = 5 and x = 6.2; their openings
    /// inserted through the insert/modify form with a cut offset of 0.1 ft and the library's opening families;
    /// the document's openings and stored pairs; dialogs answered. Open forms are disposed at the end.
    /// </summary>
    public abstract class OpeningsScene : IDisposable
    {
        protected readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        protected readonly string _library = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Library", "Metric");
        protected readonly Document _doc = new Document();
        protected readonly UIApplication _uiApp;
        protected readonly Element _wall, _duct1, _duct2;
        protected FormInsertModifyOpenings _form;

        protected OpeningsScene(bool ducts = true)
        {
            Directory.CreateDirectory(_folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _folder);
            if (ducts)
            {
                _wall = _doc.AddElement(new Element { Category = new Category(BuiltInCategory.OST_Walls), Name = "Wall", BoundingBox = new BoundingBoxXYZ { Min = new XYZ(0, -0.5, 0), Max = new XYZ(20, 0.5, 10) } });
                _duct1 = AddDuct(5);
                _duct2 = AddDuct(6.2);
            }
            _uiApp = new UIApplication(_doc);
        }

        public void Dispose()
        {
            _form?.Dispose();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// A chosen configuration, with modal dialogs unless asked, so that Pro commands run.
        /// </summary>
        protected void SelectConfiguration(bool modeless = false)
        {
            var config = new ConfigurationVM();
            config.MainSettings.UseModelessDialogs = modeless;
            config.Persist();
            new RepositoryManagerFactory<ConfigurationVM>().Create(ConfigManagerCutOpening.GetCOConfigurationsFolderPath(), null, new DefaultInterferenceConfigFactory()).SetCurrent(config);
        }

        private Element AddDuct(double x)
        {
            var duct = _doc.AddElement(new Element { Category = new Category(BuiltInCategory.OST_DuctCurves), Name = "Duct" });
            duct.Location = new LocationCurve(Line.CreateBound(new XYZ(x, -5, 3), new XYZ(x, 5, 3)));
            duct.get_Parameter(BuiltInParameter.RBS_CURVE_WIDTH_PARAM).Set(1.0);
            duct.get_Parameter(BuiltInParameter.RBS_CURVE_HEIGHT_PARAM).Set(0.5);
            return duct;
        }

        /// <summary>
        /// A file of new pairs of the ducts through the wall, marked "D".
        /// </summary>
        protected string WritePairs(params Element[] ducts)
        {
            string path = Path.Combine(_folder, Guid.NewGuid() + ".xml");
            var pairs = ducts.Select(d => new ElementPair
            {
                CuttingElement = new CuttingElement { Id = d.Id.Value },
                HostElement = new HostElement { Id = _wall.Id.Value },
                PairStateType = ElementChangeType.Add,
                CutOffset = 0.1,
                MarkingValue = "D"
            }).ToList();
            using (var stream = File.Create(path))
            {
                new XmlSerializer(typeof(ElementPairCollection)).Serialize(stream, new ElementPairCollection(pairs));
            }
            return path;
        }

        protected static ElementPairCollection ReadPairs(string file)
        {
            using (var stream = File.OpenRead(file))
            {
                return (ElementPairCollection)new XmlSerializer(typeof(ElementPairCollection)).Deserialize(stream);
            }
        }

        protected static SelectedOpeningFamilyNames FamilyNames(string library)
        {
            var names = SelectedOpeningFamilyNames.OpenConfig(ConfigManagerCutOpening.GetCOConfigurationsFolderPath(), DisplayUnit.METRIC);
            names.ExtractAvailableFamiliesAndCheckSelected(library);
            return names;
        }

        /// <summary>
        /// The manager's form with its data, shown beside the test (modeless, so nothing blocks).
        /// </summary>
        protected InsertModifyOpeningsShowManger Open(string file, bool revision = false, string library = null)
        {
            library = library ?? _library;
            var manager = new InsertModifyOpeningsShowManger(_uiApp, null, file ?? "");
            Assert.True(manager.InitFormData(FamilyNames(library), library, revision));
            _form?.Dispose();
            _form = manager.formInsertModifyOpenings;
            _form.Show();
            Application.DoEvents();
            return manager;
        }

        /// <summary>
        /// The openings of both ducts inserted through the form's agree-and-proceed.
        /// </summary>
        protected void InsertBoth()
        {
            Open(WritePairs(_duct1, _duct2));
            AnsweringDialogs(() => _form.buttonAgreeAndProceed_Click(null, EventArgs.Empty));
            Assert.Equal(2, Openings().Count);
        }

        /// <summary>
        /// Runs the action, closing each modal dialog it opens (a save dialog gets the file name and Save).
        /// Returns the number of dialogs answered.
        /// </summary>
        protected static int AnsweringDialogs(Action action, string fileName = null)
        {
            int answered = 0;
            var known = Application.OpenForms.Cast<Form>().ToList();
            var timer = new Timer { Interval = 150 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !known.Contains(f)).ToList())
                {
                    var controls = All(dialog).ToList();
                    var nameBox = controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (nameBox != null && fileName != null)
                    {
                        nameBox.Text = fileName;
                        controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
                    }
                    else
                    {
                        dialog.Close();
                    }
                    answered++;
                }
            };
            timer.Start();
            action();
            timer.Stop();
            Application.DoEvents();
            return answered;
        }

        /// <summary>
        /// Runs start; while a T it opens is shown the check runs on it, a message box it opens has its text
        /// kept in messages; each is then closed if it still is. Fails when the check fails, or no T was shown.
        /// </summary>
        protected static void WhileShown<T>(Action start, Action<T> check, List<string> messages = null) where T : Form
        {
            bool shown = false, busy = false;
            Exception failure = null;
            var known = Application.OpenForms.Cast<Form>().ToList();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => !busy && f.Visible && f.Modal && !known.Contains(f)).ToList())
                {
                    known.Add(dialog);
                    dialog.BeginInvoke(new Action(() =>
                    {
                        if (dialog is T form)
                        {
                            shown = busy = true;
                            try
                            {
                                check?.Invoke(form);
                            }
                            catch (Exception ex)
                            {
                                failure = ex;
                            }
                            busy = false;
                        }
                        else
                        {
                            messages?.Add(TextOf(dialog));
                        }
                        if (dialog.Visible)
                        {
                            dialog.Close();
                        }
                    }));
                }
            };
            timer.Start();
            start();
            timer.Stop();
            if (failure != null || (check != null && !shown))
            {
                throw new Exception(shown ? "The check failed while the form was shown." : "The form was not shown.", failure);
            }
        }

        protected static IEnumerable<Control> All(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>
        /// A message box keeps its text in a field of its own.
        /// </summary>
        protected static string TextOf(Form dialog) => string.Join(" ", dialog.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(dialog)).Where(t => !string.IsNullOrEmpty(t)));

        protected List<FamilyInstance> Openings() => new FilteredElementCollector(_doc).OfClass(typeof(FamilyInstance)).ToElements().Cast<FamilyInstance>().OrderBy(o => (o.Location as LocationPoint)?.Point.X).ToList();

        protected static XYZ PointOf(Element opening) => ((LocationPoint)opening.Location).Point;

        protected List<ElementPair> Stored() => ElementPairCollection.ExtractExistingPairsFromDocument(new DocumentContainer(_uiApp));
    }
}
