/*
 * View model that loads rebars from a file into an observable list for the window to bind to.
 * ReadFile clears the list and asks for a file. It then builds one BVBSRebar2D per line of an .abs
 * file, or per reinforcing bar that has a BVBS property in an IFC model. Property setters raise
 * PropertyChanged so that bound controls refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Microsoft.Win32;
using System.Collections.ObjectModel;
using Xbim.Ifc;
using Xbim.Ifc2x3.StructuralElementsDomain;

namespace BVBSViewer
{
    public class MainWindowViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public BVBSRebar2D BVBS2dRebar;

        /// <summary>
        /// Raises PropertyChanged with the given property name, and does nothing when no handler is
        /// attached.
        /// </summary>
        public void OnPropertyChanged(string input)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(input));
            }
        }

        // Declare a private variable to store the ObservableCollection<BVBSRebar2D> property value
        private ObservableCollection<BVBSRebar2D> _importedBVBSRebars = new ObservableCollection<BVBSRebar2D>();

        private BVBSRebar2D _selectedRebar;
        private string _filePath = "";
        private string _bvbs = "BF2D@Hj1234@r417@ia @p1@l1428 @n10@e1,268@d12 @gB500A@s48 @v@Gl400 @w45@r400 @w90@w45 @l400@w0 @C93@CRLF";

        public MainWindowViewModel()
        {
        }

        public BVBSRebar2D SelectedRebar
        {
            get { return _selectedRebar; }
            // Also writes the selected raw code to the console, or just the prefix when the
            // selection is cleared.
            set
            {
                _selectedRebar = value;
                OnPropertyChanged(nameof(SelectedRebar));

                Console.WriteLine("Selection changed: "+ SelectedRebar?.RawCode);

            }
        }
        
        public ObservableCollection<BVBSRebar2D> ImportedBVBSRebars
        {
            get { return _importedBVBSRebars; }
            set
            {
                // Replacing the whole collection raises this notification; adding to or clearing
                // the existing collection is reported by the collection itself.
                _importedBVBSRebars = value;
                OnPropertyChanged(nameof(ImportedBVBSRebars));
            }
        }

        public string FilePath
        {
            get { return _filePath; }
            set
            {
                _filePath = value;
                OnPropertyChanged(nameof(FilePath));
            }
        }

        public string BVBS
        {
            get { return _bvbs; }
            set
            {
                _bvbs = value;
                OnPropertyChanged(nameof(BVBS));
            }
        }

        /// <summary>
        /// The list is cleared before the dialog opens, so cancelling leaves it empty. The method
        /// returns true in every case, including cancel.
        /// </summary>
        public bool ReadFile()
        {
            ImportedBVBSRebars.Clear();

            // Create OpenFileDialog
            OpenFileDialog openFileDialog = new OpenFileDialog();

            // Set filter for file extension and default filename
            openFileDialog.Filter = "BVBS files (*.abs)|*.ABS|IFC files (*.ifc)|*.ifc|All files (*.*)|*.*";

            // Display OpenFileDialog by calling ShowDialog method
            bool? result = openFileDialog.ShowDialog();

            // Get the selected file name and read its rebars
            if (result == true)
            {
                FilePath = openFileDialog.FileName;
                string extension = Path.GetExtension(FilePath);

                // The extension is compared in lower case, so ".ABS" and ".abs" are both read as
                // BVBS; any other extension loads nothing.
                if (extension.ToLower() == ".abs")
                {
                    List<string> lines = new List<string>();

                    // FileShare.ReadWrite lets the file be read while another program still has it
                    // open for writing.
                    using (FileStream fileStream = File.Open(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (var streamReader = new StreamReader(fileStream))
                        {
                            string line;
                            while ((line = streamReader.ReadLine()) != null)
                            {
                                lines.Add(line);
                            }
                        }
                    }

                    // Each line becomes one rebar; a blank line still produces an entry, with an
                    // empty header and geometry.
                    foreach (var line in lines)
                    {
                        var rebar2d = new BVBSRebar2D(line);
                        ImportedBVBSRebars.Add(rebar2d);
                    }
                } else if (extension.ToLower() == ".ifc")
                {
                    // The model is disposed when the using block ends, after all codes have been
                    // copied out as strings.
                    using(var model = IfcStore.Open(FilePath))
                    {
                        foreach (var rebar in model.Instances.OfType<IfcReinforcingBar>())
                        {
                            // The code is read from the "BVBS" property in the "Tekla Fabrication"
                            // set; bars without that set, property or value are skipped.
                            var propBVBS = rebar.GetPropertySingleValue("Tekla Fabrication", "BVBS");
                            if (propBVBS?.NominalValue == null) continue;
                            // The nominal value is turned into text through interpolation and then
                            // parsed like a file line.
                            var rebar2d = new BVBSRebar2D($"{propBVBS.NominalValue}");
                            ImportedBVBSRebars.Add(rebar2d);
                        }
                    }
                    
                }
                
                
            }
            return true;
        }
    }
}
