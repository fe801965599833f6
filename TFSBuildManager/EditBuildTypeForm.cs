/*
 * Dialog that edits one TFSBuildType in place: the constructor calls StartEdit, then copies each
 * BuildTypeProperty into a control, using PropertyValue when the property Exists and DefaultValue
 * otherwise, and gives each control a tooltip. Each control's change handler writes the control's
 * value straight back into its property and refreshes that tooltip. OK calls Save and Cancel calls
 * CancelEdit, ending the edit opened in the constructor. Solutions and configurations are kept in
 * step between ListViews and the build type's lists by matching display text. The advanced
 * checkboxes and label scope remove their property instead of storing an off or default value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.VersionControl.Client;
using TFSWrappers;
using Microsoft.TeamFoundation.VersionControl;

namespace TFSBuildManager
{
    public partial class EditBuildTypeForm : Form
    {
        /// <summary>
        /// Server connection; its only use here is being passed to the source-control and test-list
        /// picker dialogs.
        /// </summary>
        private TeamFoundationServer tfs;
        /// <summary>
        /// The build type under edit; every handler writes to it directly, so changes reach it
        /// before OK is pressed.
        /// </summary>
        private TFSBuildType buildType;

        /// <summary>
        /// InitializeComponent runs first and wires every change handler, so the Set calls below
        /// already raise those handlers whenever they change a control's value, writing the value
        /// back into the property.
        /// </summary>
        public EditBuildTypeForm(TeamFoundationServer tfs, TFSBuildType buildType) : base()
        {
            this.InitializeComponent();

            // The Build Items page is taken out of the TabControl before anything else, so it is
            // never shown, though its controls and handlers still exist.
            tcEditBuildType.TabPages.Remove(this.tpBuildItems);
            
            this.tfs = tfs;
            this.buildType = buildType;
            // StartEdit must come before the controls are filled, because filling them can trigger
            // handler writes into buildType.
            this.buildType.StartEdit();

            // The designer sets Text to "Edit Build Type: {0}", so a build type named Nightly
            // gives the caption "Edit Build Type: Nightly".
            this.Text = String.Format(this.Text, buildType.Name);

            //Set Properties Tab
            SetTextBoxState(txtDescription, buildType.Description);
            SetTextBoxState(txtBuildMachine, buildType.BuildMachine);
            SetTextBoxState(txtBuildDirectory, buildType.BuildDirectoryPath);
            SetTextBoxState(txtDropLocation, buildType.DropLocation);

            SetCheckBoxState(chkRunTests, buildType.RunTest);
            SetComboBoxState(cmbRunCodeAnalysis, buildType.RunCodeAnalysis);
            SetCheckBoxState(chkUpdateAssociatedWorkItems, buildType.UpdateAssociatedWorkItems);

            //Set Work Item Info
            SetTextBoxState(txtWorkItemTitle, buildType.WorkItemTitle);
            SetTextBoxState(txtWorkItemDescription, buildType.DescriptionText);

            //Setup Text Exceptions
            SetTextBoxState(txtBuildLogText, buildType.BuildlogText);
            SetTextBoxState(txtErrorWarningLogText, buildType.ErrorWarningLogText);

            SetTextBoxState(txtWorkItemFieldValues, buildType.WorkItemFieldValues);
            
            //Advanced Properties
            SetCheckBoxState(chkSkipClean, buildType.AdvancedProperties.SkipClean);
            SetCheckBoxState(chkSkipGet, buildType.AdvancedProperties.SkipGet);
            SetCheckBoxState(chkSkipLabel, buildType.AdvancedProperties.SkipLabel);
            SetCheckBoxState(chkSkipInitializeWorkspace, buildType.AdvancedProperties.SkipInitializeWorkspace);
            SetCheckBoxState(chkSkipPostBuild, buildType.AdvancedProperties.SkipPostBuild);
            SetCheckBoxState(chkSkipDropBuild, buildType.AdvancedProperties.SkipDropBuild);
            SetCheckBoxState(chkSkipWorkItemCreation, buildType.AdvancedProperties.SkipWorkItemCreation);
            
            SetTextBoxState(txtLabelQueryScope, buildType.AdvancedProperties.LabelQueryScope);

            SetCheckBoxState(chkForceGet, buildType.AdvancedProperties.ForceGet);
            SetCheckBoxState(chkRecursiveGet, buildType.AdvancedProperties.RecursiveGet);
        }


        #region Set Control State Helper Methods
        /// <summary>
        /// Turns stored property text into a checkbox state: an empty string gives false, and
        /// anything else goes to Convert.ToBoolean, which accepts "True" or "False" in any case and
        /// throws FormatException for other text.
        /// </summary>
        private bool ConvertValueToBoolean(string value)
        {
            if (value == string.Empty)
                return false;
            else
                return Convert.ToBoolean(value);
        }

        private void DisableControlToolTip(Control control)
        {
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(control, "");
        }
        /// <summary>
        /// Uses the designer's single balloon ToolTip; ToolTipTitle belongs to that component
        /// rather than to a control, so each call replaces the title for every control.
        /// </summary>
        private void SetControlToolTip(Control control, BuildTypeProperty buildTypeProperty)
        {
            toolTip.ToolTipTitle = buildTypeProperty.Title;
            // A property that does not Exist gets an extra line saying it holds its default value
            // and that editing the control will create it in the build type file.
            if (!buildTypeProperty.Exists)
                toolTip.SetToolTip(control, buildTypeProperty.HelpString + Environment.NewLine + "Property is in its default value. Changing the value will create it in the build type file.");
            else
                toolTip.SetToolTip(control, buildTypeProperty.HelpString);
        }

        /// <summary>
        /// Picks the stored value when the property Exists, otherwise its default; for example
        /// Exists false with DefaultValue "true" leaves the box checked.
        /// </summary>
        private void SetCheckBoxState(CheckBox checkBox, BuildTypeProperty buildTypeProperty)
        {
            if (buildTypeProperty.Exists)
                checkBox.Checked = ConvertValueToBoolean(buildTypeProperty.PropertyValue);
            else
                checkBox.Checked = ConvertValueToBoolean(buildTypeProperty.DefaultValue);

            SetControlToolTip(checkBox, buildTypeProperty);
        }
        /// <summary>
        /// Same choice as SetCheckBoxState, copied as plain text; changing Text here raises the
        /// box's TextChanged handler.
        /// </summary>
        private void SetTextBoxState(TextBox textBox, BuildTypeProperty buildTypeProperty)
        {
            if (buildTypeProperty.Exists)
                textBox.Text = buildTypeProperty.PropertyValue;
            else
                textBox.Text = buildTypeProperty.DefaultValue;

            SetControlToolTip(textBox, buildTypeProperty);
        }

        /// <summary>
        /// SelectedItem is matched against the designer's items "Default", "Always" and "Never" by
        /// string equality, so only an exact match selects an entry.
        /// </summary>
        private void SetComboBoxState(ComboBox comboBox, BuildTypeProperty buildTypeProperty)
        {
            if (buildTypeProperty.Exists)
                comboBox.SelectedItem = buildTypeProperty.PropertyValue;
            else
                comboBox.SelectedItem = buildTypeProperty.DefaultValue;

            SetControlToolTip(comboBox, buildTypeProperty);
        }
        #endregion

        /// <summary>
        /// The designer gives btnOk DialogResult.OK, so the modal dialog closes with OK after this
        /// handler.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The finally block puts the cursor back to normal even when Save throws.
                buildType.Save();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #region Properties Tab Event Handlers
        /// <summary>
        /// Pattern shared by the Properties tab handlers: store the control's current value as
        /// PropertyValue, then rebuild the tooltip so its default-value note follows the property's
        /// Exists state.
        /// </summary>
        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            buildType.Description.PropertyValue = txtDescription.Text;
            SetControlToolTip(txtDescription, buildType.Description);
        }

        private void txtBuildMachine_TextChanged(object sender, EventArgs e)
        {
            buildType.BuildMachine.PropertyValue = txtBuildMachine.Text;
            SetControlToolTip(txtBuildMachine, buildType.BuildMachine);
        }

        private void txtBuildDirectory_TextChanged(object sender, EventArgs e)
        {
            buildType.BuildDirectoryPath.PropertyValue = txtBuildDirectory.Text;
            SetControlToolTip(txtBuildDirectory, buildType.BuildDirectoryPath);
        }

        private void txtDropLocation_TextChanged(object sender, EventArgs e)
        {
            buildType.DropLocation.PropertyValue = txtDropLocation.Text;
            SetControlToolTip(txtDropLocation, buildType.DropLocation);
        }

        private void chkRunTests_CheckedChanged(object sender, EventArgs e)
        {
            // Convert.ToString(bool) gives "True" or "False", which ConvertValueToBoolean reads
            // back when the form next loads.
            buildType.RunTest.PropertyValue = Convert.ToString(chkRunTests.Checked);
            SetControlToolTip(chkRunTests, buildType.RunTest);
        }

        private void chkUpdateAssociatedWorkItems_CheckedChanged(object sender, EventArgs e)
        {
            buildType.UpdateAssociatedWorkItems.PropertyValue = Convert.ToString(chkUpdateAssociatedWorkItems.Checked);
            SetControlToolTip(chkUpdateAssociatedWorkItems, buildType.UpdateAssociatedWorkItems);
        }

        private void txtWorkItemTitle_TextChanged(object sender, EventArgs e)
        {
            buildType.WorkItemTitle.PropertyValue = txtWorkItemTitle.Text;
            SetControlToolTip(txtWorkItemTitle, buildType.WorkItemTitle);
        }

        private void txtWorkItemDescription_TextChanged(object sender, EventArgs e)
        {
            buildType.DescriptionText.PropertyValue = txtWorkItemDescription.Text;
            SetControlToolTip(txtWorkItemDescription, buildType.DescriptionText);
        }

        private void txtBuildLogText_TextChanged(object sender, EventArgs e)
        {
            buildType.BuildlogText.PropertyValue = txtBuildLogText.Text;
            SetControlToolTip(txtBuildLogText, buildType.BuildlogText);
        }
        private void txtErrorWarningLogText_TextChanged(object sender, EventArgs e)
        {
            buildType.ErrorWarningLogText.PropertyValue = txtErrorWarningLogText.Text;
            SetControlToolTip(txtErrorWarningLogText, buildType.ErrorWarningLogText);
        }

        private void cmbRunCodeAnalysis_SelectedValueChanged(object sender, EventArgs e)
        {
            // The combo box is a DropDownList, so Text is the selected item's text, for example
            // "Always".
            buildType.RunCodeAnalysis.PropertyValue = cmbRunCodeAnalysis.Text;
            SetControlToolTip(cmbRunCodeAnalysis, buildType.RunCodeAnalysis);
        }

        private void txtWorkItemFieldValues_TextChanged(object sender, EventArgs e)
        {
            buildType.WorkItemFieldValues.PropertyValue = txtWorkItemFieldValues.Text;
            // Unlike its neighbours, this handler calls SetTextBoxState, which assigns the
            // property's current value (or its default when it does not Exist) back into this same
            // box before refreshing the tooltip.
            SetTextBoxState(txtWorkItemFieldValues, buildType.WorkItemFieldValues);
        }

        #endregion

        #region Build Items Tab Event Handlers
        /// <summary>
        /// Opens a picker rooted at "$/" plus the project name and filtered to *.sln. The last
        /// argument is true here and false in btnBrowseTestFile, which reads only the first
        /// selection.
        /// </summary>
        private void btnAddSolution_Click(object sender, EventArgs e)
        {
            SelectSourceControlFilesForm selectSourceControlFilesForm = 
                new SelectSourceControlFilesForm(tfs, "Select Solutions To Build", "Select Solutions To Build:", "$/" + buildType.ProjectName, new string[] { "*.sln" }, true);
            if (selectSourceControlFilesForm.ShowDialog() == DialogResult.OK)
            {
                foreach (string item in selectSourceControlFilesForm.SelectedFiles)
                {
                    // Each path is appended to both SolutionsToBuild and the ListView in the same
                    // order, and nothing rejects a path that is already listed.
                    buildType.SolutionsToBuild.Add(item);
                    lvSolutionsToBuild.Items.Add(item);
                }
            }
        }

        private void btnEditSolution_Click(object sender, EventArgs e)
        {
            // Reads SelectedItems[0], so it needs a selected row.
            InputQueryForm inputQueryForm = new InputQueryForm("Edit Solution", lvSolutionsToBuild.SelectedItems[0].Text);
            if(inputQueryForm.ShowDialog() == DialogResult.OK)
            {
                // IndexOf finds the first entry equal to the old row text, so with duplicates the
                // first copy is replaced, and a missing entry gives -1, which makes the indexer
                // throw.
                buildType.SolutionsToBuild[buildType.SolutionsToBuild.IndexOf(lvSolutionsToBuild.SelectedItems[0].Text)] = inputQueryForm.EnteredValue;
                lvSolutionsToBuild.SelectedItems[0].Text = inputQueryForm.EnteredValue;
            }
        }

        private void lvSolutionsToBuild_SelectedIndexChanged(object sender, EventArgs e)
        {
            // lvSolutionsToBuild has MultiSelect off, so the count is 0 or 1.
            btnRemoveSolution.Enabled = (lvSolutionsToBuild.SelectedItems.Count > 0);
        }

        private void lvConfigurationToBuild_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Edit and Remove both act on SelectedItems[0], so both are enabled only while a row
            // is selected.
            btnRemoveConfiguration.Enabled = (lvConfigurationToBuild.SelectedItems.Count > 0);
            btnEditConfiguration.Enabled = (lvConfigurationToBuild.SelectedItems.Count > 0);
        }

        private void btnAddTestList_Click(object sender, EventArgs e)
        {
            // Maps the test file path into server form before passing it on; for example
            // "$(SolutionRoot)\Tests\All.vsmdi" with SolutionRoot "$/Proj" becomes
            // "$/Proj/Tests/All.vsmdi".
            SelectTestListsForm selectTestListsForm = new SelectTestListsForm(tfs, txtTestFile.Text.Replace("$(SolutionRoot)", buildType.SolutionRoot).Replace("\\","/"));
            if (selectTestListsForm.ShowDialog() == DialogResult.OK)
            {
                foreach (string item in selectTestListsForm.SelectedTestLists)
                {
                    lvTestListsToRun.Items.Add(item);
                }
            }
        }

        private void btnEditTestList_Click(object sender, EventArgs e)
        {
            InputQueryForm inputQueryForm = new InputQueryForm("Edit Test List", lvTestListsToRun.SelectedItems[0].Text);
            if (inputQueryForm.ShowDialog() == DialogResult.OK)
            {
                string[] testLists = buildType.TestList.PropertyValue.Split(';');

                lvTestListsToRun.SelectedItems[0].Text = inputQueryForm.EnteredValue;
            }
        }

        private void btnRemoveSolution_Click(object sender, EventArgs e)
        {
            // The list entry is removed by the row's text before the row itself goes, because the
            // text is read from the selected row. List.Remove drops only the first equal string.
            buildType.SolutionsToBuild.Remove(lvSolutionsToBuild.SelectedItems[0].Text);
            lvSolutionsToBuild.SelectedItems[0].Remove();
        }

        private void btnRemoveConfiguration_Click(object sender, EventArgs e)
        {
            // Configurations are stored as "Flavor|Platform", such as "Debug|Any CPU", built from
            // the row text and its second column. This must match the format used by Add and Edit
            // exactly, or nothing is removed.
            buildType.ConfigurationsToBuild.Remove(lvConfigurationToBuild.SelectedItems[0].Text + '|' + lvConfigurationToBuild.SelectedItems[0].SubItems[1].Text);
            lvConfigurationToBuild.SelectedItems[0].Remove();
        }

        private void btnRemoveTestList_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvTestListsToRun.SelectedItems)
            {
                item.Remove();
            }
        }

        private void btnAddConfiguration_Click(object sender, EventArgs e)
        {
            ConfigurationForm configurationForm = new ConfigurationForm("Add Configuration");
            if (configurationForm.ShowDialog() == DialogResult.OK)
            {
                // Builds the same "Flavor|Platform" key that Remove and Edit later rebuild from
                // the row.
                buildType.ConfigurationsToBuild.Add(configurationForm.Flavor + '|' + configurationForm.Platform);
                // Items.Add returns the new row, and SubItems.Add puts the platform in column 1,
                // which is what SubItems[1] reads elsewhere.
                lvConfigurationToBuild.Items.Add(configurationForm.Flavor).SubItems.Add(configurationForm.Platform);
            }
        }

        private void btnEditConfiguration_Click(object sender, EventArgs e)
        {
            // The dialog opens pre-filled with the selected row's flavor and platform.
            ConfigurationForm configurationForm = new ConfigurationForm("Edit Configuration", lvConfigurationToBuild.SelectedItems[0].Text, lvConfigurationToBuild.SelectedItems[0].SubItems[1].Text);
            if (configurationForm.ShowDialog() == DialogResult.OK)
            {
                // The old key is built from the row before the row text is overwritten on the next
                // lines; reversing that order would look up the new key instead.
                buildType.ConfigurationsToBuild[buildType.ConfigurationsToBuild.IndexOf(lvConfigurationToBuild.SelectedItems[0].Text + '|' + lvConfigurationToBuild.SelectedItems[0].SubItems[1].Text)] = configurationForm.Flavor + '|' + configurationForm.Platform;
                lvConfigurationToBuild.SelectedItems[0].Text = configurationForm.Flavor;
                lvConfigurationToBuild.SelectedItems[0].SubItems[1].Text = configurationForm.Platform;
            }
        }

        private void btnBrowseTestFile_Click(object sender, EventArgs e)
        {
            SelectSourceControlFilesForm selectSourceControlFilesForm =
                new SelectSourceControlFilesForm(tfs, "Select Test File", "Select Test File:", "$/" + buildType.ProjectName, new string[] { "*.vsmdi" }, false);
            if (selectSourceControlFilesForm.ShowDialog() == DialogResult.OK)
            {
                // Only the first selected file is used. Setting txtTestFile.Text next raises
                // txtTestFile_TextChanged, which enables the add-test-list button.
                buildType.MetaDataFileInclude.Value = selectSourceControlFilesForm.SelectedFiles[0];
                txtTestFile.Text = selectSourceControlFilesForm.SelectedFiles[0];
            }
        }

        private void txtTestFile_TextChanged(object sender, EventArgs e)
        {
            // An empty path disables adding test lists and clears the lists already shown.
            btnAddTestList.Enabled = (txtTestFile.Text != null && txtTestFile.Text != string.Empty);
            if (txtTestFile.Text == null || txtTestFile.Text == string.Empty)
                lvTestListsToRun.Items.Clear();
        }
        
        private void lvTestListsToRun_SelectedIndexChanged(object sender, EventArgs e)
        {
            // lvTestListsToRun keeps the ListView default of multi-select, so Remove can act on
            // several rows.
            btnRemoveTestList.Enabled = (lvTestListsToRun.SelectedItems.Count > 0);
        }

        #endregion

        #region Advanced Properties Tab Logic

        /// <summary>
        /// A checked box stores "True", but an unchecked box removes the property rather than
        /// storing "False". A flag that is switched on and then off therefore ends up absent from
        /// the build type again.
        /// </summary>
        private void UpdateCheckBoxAdvancedProperty(CheckBox checkBox, BuildTypeProperty buildTypeProperty)
        {
            if (checkBox.Checked)
                buildTypeProperty.PropertyValue = checkBox.Checked.ToString();
            else
                buildTypeProperty.Remove();

            // Refreshed after Remove so the tooltip shows the default-value note again when the
            // property no longer Exists.
            SetControlToolTip(checkBox, buildTypeProperty);
        }

        private void chkSkipClean_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCheckBoxAdvancedProperty(chkSkipClean, this.buildType.AdvancedProperties.SkipClean);
        }

        private void chkSkipGet_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCheckBoxAdvancedProperty(chkSkipGet, this.buildType.AdvancedProperties.SkipGet);
        }

        private void chkSkipLabel_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCheckBoxAdvancedProperty(chkSkipLabel, this.buildType.AdvancedProperties.SkipLabel);
        }

        private void chkSkipInitializeWorkspace_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCheckBoxAdvancedProperty(chkSkipInitializeWorkspace, this.buildType.AdvancedProperties.SkipInitializeWorkspace);
        }

        private void chkSkipPostBuild_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCheckBoxAdvancedProperty(chkSkipPostBuild, this.buildType.AdvancedProperties.SkipPostBuild);
        }

        private void chkSkipDropBuild_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCheckBoxAdvancedProperty(chkSkipDropBuild, this.buildType.AdvancedProperties.SkipDropBuild);
        }

        private void chkSkipWorkItemCreation_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCheckBoxAdvancedProperty(chkSkipWorkItemCreation, this.buildType.AdvancedProperties.SkipWorkItemCreation);
        }

        private void txtLabelQueryScope_TextChanged(object sender, EventArgs e)
        {
            // Text is stored only when it is non-empty and differs from DefaultValue. Clearing the
            // box, or typing the default back in, removes the property instead.
            if (txtLabelQueryScope.Text != null && txtLabelQueryScope.Text != string.Empty && txtLabelQueryScope.Text != this.buildType.AdvancedProperties.LabelQueryScope.DefaultValue)
                this.buildType.AdvancedProperties.LabelQueryScope.PropertyValue = txtLabelQueryScope.Text;
            else
                this.buildType.AdvancedProperties.LabelQueryScope.Remove();

            SetControlToolTip(txtLabelQueryScope, this.buildType.AdvancedProperties.LabelQueryScope);
        }

        private void chkForceGet_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCheckBoxAdvancedProperty(chkForceGet, this.buildType.AdvancedProperties.ForceGet);
        }

        private void chkRecursiveGet_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCheckBoxAdvancedProperty(chkRecursiveGet, this.buildType.AdvancedProperties.RecursiveGet);
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The designer makes this button the form's CancelButton with DialogResult.Cancel, so
            // pressing Esc also runs this handler. Closing from the title bar raises no Click.
            this.buildType.CancelEdit();
        }
    }
}
