using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Schema;
using System.ComponentModel;
using Zenletia.Aggiorno.Core.Common.Utils;
using System.IO;
using System.Text;
namespace Zenletia.Aggiorno.Navigation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:textranges.ais")]
    [System.Xml.Serialization.XmlRootAttribute("NavigationTracker", Namespace = "urn:textranges.ais", IsNullable = false)]
    public class NavigationTrackerType
    {

        private ChangeType[] changesField;

        [System.Xml.Serialization.XmlElementAttribute("Changes")]
        public ChangeType[] Changes
        {
            get
            {
                return this.changesField;
            }
            set
            {
                this.changesField = value;
            }
        }
        public static NavigationTrackerType Read(string content)
        {
            return NavExtensionsUtils.Read<NavigationTrackerType>(IOUtils.StringToUTF8Stream(content));
        }

        public static NavigationTrackerType Read(Stream content)
        {
            return NavExtensionsUtils.Read<NavigationTrackerType>(content);
        }

        public void Write(Stream container)
        {
            using (var output = new StreamWriter(container, Encoding.UTF8))
            {
                NavExtensionsUtils.Write(output, this);
            }
        }

        public void Write(TextWriter container)
        {
            NavExtensionsUtils.Write<NavigationTrackerType>(container, this);
        }

        public XmlDocument ToXmlDocument()
        {
            return NavExtensionsUtils.ToXmlDocument<NavigationTrackerType>(this);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:textranges.ais")]
    public class ChangeType : Zenletia.Aggiorno.Services.Interaction.Engine.IChange
    {

        private RangeType inputField;

        private RangeType outputField;

        private string categoryField;

        public RangeType Input
        {
            get
            {
                return this.inputField;
            }
            set
            {
                this.inputField = value;
            }
        }

        public RangeType Output
        {
            get
            {
                return this.outputField;
            }
            set
            {
                this.outputField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Category
        {
            get
            {
                return this.categoryField;
            }
            set
            {
                this.categoryField = value;
            }
        }

        public Pair<int, int> Offset
        {
            get
            {
                return new Pair<int, int>(Output.EndLine - Input.EndLine, Output.EndColumn - Input.EndColumn);
            }
        }

        Services.Interaction.Engine.IRangeType Services.Interaction.Engine.IChange.Input
        {
            get { return inputField; }
        }

        Services.Interaction.Engine.IRangeType Services.Interaction.Engine.IChange.Output
        {
            get { return outputField; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:textranges.ais")]
    public class RangeType : Services.Interaction.Engine.IRangeType
    {

        private int startLineField;

        private int startColumnField;

        private int endLineField;

        private bool endLineFieldSpecified;

        private int endColumnField;

        private bool endColumnFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int StartLine
        {
            get
            {
                return this.startLineField;
            }
            set
            {
                this.startLineField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int StartColumn
        {
            get
            {
                return this.startColumnField;
            }
            set
            {
                this.startColumnField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int EndLine
        {
            get
            {
                return this.endLineField;
            }
            set
            {
                this.endLineField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndLineSpecified
        {
            get
            {
                return this.endLineFieldSpecified;
            }
            set
            {
                this.endLineFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int EndColumn
        {
            get
            {
                return this.endColumnField;
            }
            set
            {
                this.endColumnField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndColumnSpecified
        {
            get
            {
                return this.endColumnFieldSpecified;
            }
            set
            {
                this.endColumnFieldSpecified = value;
            }
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:textranges.ais")]
    public class ParameterType : Services.Interaction.Engine.IParameter
    {

        private string nameField;

        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:textranges.ais")]
    public class SelectionType : Services.Interaction.Engine.ISelection
    {

        private RangeType rangeField;

        private ParameterType[] parametersField;

        public RangeType Range
        {
            get
            {
                return this.rangeField;
            }
            set
            {
                this.rangeField = value;
            }
        }


        [System.Xml.Serialization.XmlArrayItemAttribute("Parameter", IsNullable = false)]
        public ParameterType[] Parameters
        {
            get
            {
                return this.parametersField;
            }
            set
            {
                this.parametersField = value;
            }
        }

        void Synch(ParameterType[] newArray)
        {
            parametersField = newArray;
        }

        IList<Services.Interaction.Engine.IParameter> synchParameters;

        public IList<Services.Interaction.Engine.IParameter> ParametersList
        {
            get
            {
                if (synchParameters == null)
                {
                    synchParameters = new ArraySynchedList<Services.Interaction.Engine.IParameter, ParameterType>(parametersField, Synch);
                }
                return synchParameters;
            }
        }

        public Services.Interaction.Engine.IRangeType TheRange
        {
            get { return Range; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:textranges.ais")]
    public class FileType : Services.Interaction.Engine.IFileType
    {

        private SelectionType[] selectionsField;

        private string nameField;

        private string originalNameField;

        [System.Xml.Serialization.XmlArrayItemAttribute("Selection", IsNullable = false)]
        public SelectionType[] Selections
        {
            get
            {
                return this.selectionsField;
            }
            set
            {
                this.selectionsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OriginalName
        {
            get
            {
                return this.originalNameField;
            }
            set
            {
                this.originalNameField = value;
            }
        }

        void Synch(SelectionType[] newArray)
        {
            selectionsField = newArray;
        }

        IList<Services.Interaction.Engine.ISelection> synchSelections;

        public IList<Services.Interaction.Engine.ISelection> SelectionsList
        {
            get
            {
                if (synchSelections == null)
                {
                    synchSelections = new ArraySynchedList<Services.Interaction.Engine.ISelection, SelectionType>(selectionsField, Synch);
                }
                return synchSelections;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:textranges.ais")]
    [System.Xml.Serialization.XmlRootAttribute("SelectedFileFragments", Namespace = "urn:textranges.ais", IsNullable = false)]
    public class SelectedFileFragmentsType : Services.Interaction.Engine.ISelectedFileFragmentsType
    {

        private FileType[] filesField;

        private string rootPathField;

        [System.Xml.Serialization.XmlArrayItemAttribute("File", IsNullable = false)]
        public FileType[] Files
        {
            get
            {
                return this.filesField;
            }
            set
            {
                this.filesField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RootPath
        {
            get
            {
                return this.rootPathField;
            }
            set
            {
                this.rootPathField = value;
            }
        }

        void Synch(FileType[] newArray)
        {
            filesField = newArray;
        }

        IList<Services.Interaction.Engine.IFileType> synchFiles;

        public IList<Services.Interaction.Engine.IFileType> FileList
        {
            get
            {
                if (synchFiles == null)
                {
                    synchFiles = new ArraySynchedList<Services.Interaction.Engine.IFileType, FileType>(filesField, Synch);
                }
                return synchFiles;
            }
        }
        public static SelectedFileFragmentsType Read(string content)
        {
            return NavExtensionsUtils.Read<SelectedFileFragmentsType>(IOUtils.StringToUTF8Stream(content));
        }

        public static SelectedFileFragmentsType Read(Stream content)
        {
            return NavExtensionsUtils.Read<SelectedFileFragmentsType>(content);
        }

        public void Write(Stream container)
        {
            using (var output = new StreamWriter(container, Encoding.UTF8))
            {
                NavExtensionsUtils.Write(output, this);
            }
        }

        public XmlDocument ToXmlDocument()
        {
            return NavExtensionsUtils.ToXmlDocument<SelectedFileFragmentsType>(this);
        }
    }
}
