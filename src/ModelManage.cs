/*
 * Keeps a list of editable frameshift models and mirrors every change into three user controls.
 * ume holds one UnivModelEditor per model, selectedUnivModelIndex picks one of them and
 * selectedModelIndex picks one of its sub-models, with -1 for none. setUserControl must run before
 * any method that touches the list box, panels or painted list. ucpm.models is kept in the same
 * order as the selected editor's models, so both share indices. The static helpers copy arrays
 * into caller-sized arrays and map model types to editors.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FSFinder
{
    public class ModelManage
    {
        private UCPaintModels ucpm;
        private UCModelList ucml;
        private UCUniversalModel ucum;
        /// <summary>
        /// One editor per model, in the same order as the list box items.
        /// </summary>
        public UnivModelEditor[] ume;
        public int selectedUnivModelIndex = 0;
        public int selectedModelIndex = -1;

        public ModelManage(UnivModel[] Models)
        {
            ume = new UnivModelEditor[Models.Length];
            for (int a = 0; a < ume.Length; a++)
            {
                ume[a] = new UnivModelEditor(Models[a]);
            }
        }

        public void setUserControl(UCUniversalModel UCUM, UCModelList UCML, UCPaintModels UCPM)
        {
            ucml = UCML;
            ucum = UCUM;
            ucpm = UCPM;

            ucml.lbModelList.Items.Clear();
            ucml.lbModelList.Items.AddRange(ume);
        }

        public UnivModel[] getModels()
        {
            UnivModel[] ums = new UnivModel[ume.Length];
            for (int a = 0; a < ums.Length; a++)
            {
                ums[a] = ume[a].getModel();
            }

            return ums;
        }

        #region the methods to come back
        public UnivModelEditor getSelectedUnivModel()
        {
            // Out-of-range indices, including -1 after clearing or after deleting the last model,
            // give null rather than throwing.
            if (selectedUnivModelIndex < 0 || selectedUnivModelIndex >= ume.Length)
            {
                return null;
            }
            return ume[selectedUnivModelIndex];
        }

        public ModelEditor getSelectedModel()
        {
            UnivModelEditor me = getSelectedUnivModel();

            if (me == null)
            {
                return null;
            }

            if (selectedModelIndex < 0 || selectedModelIndex >= me.models.Length)
            {
                return null;
            }
            return me.models[selectedModelIndex];
        }

        public int getSelectedMainLevel()
        {
            if (getSelectedUnivModel() == null)
            {
                return -1;
            }
            return getSelectedUnivModel().mainLevel;
        }

        public FrameType getOverlapFrameType()
        {
            // Starts from NUN and adds one flag per checked box, so two checked boxes give both
            // flags combined.
            FrameType type = FrameType.NUN;

            if (ucum.cbMinusFrame.Checked)
            {
                type |= FrameType.MINUS1_FRAME;
            }

            if (ucum.cbPlusFrame.Checked)
            {
                type |= FrameType.PLUS1_FRAME;
            }

            return type;
        }
        #endregion

        public void selectUnivModel(int index)
        {
            selectedUnivModelIndex = index;

            UnivModelEditor me = getSelectedUnivModel();
            // The painted list is rebuilt from the editor so its indices match me.models;
            // selecting the main level afterwards shows that sub-model's panel.
            ucpm.models.Clear();
            
            if (me != null)
            {
                ucum.cbMinusFrame.Checked = me.minusShift;
                ucum.cbPlusFrame.Checked = me.plusShift;
                ucpm.tbName.Text = me.name;
                if (me.models != null)
                {
                    for (int a = 0; a < me.models.Length; a++)
                    {
                        ucpm.models.Add(me.models[a]);
                    }
                }
                selectModel(me.mainLevel);
            }
            else
            {
                ucpm.tbName.Text = "";
                selectModel(-1);
            }
            ucpm.setTextBox();
        }

        public void selectModel(int index)
        {
            // The range check uses the painted list, which selectUnivModel and the add and delete
            // methods keep aligned with the editor's models.
            if (index < 0 || index >= ucpm.models.Count)
            {
                ucum.ucPanel.BringToFront();
                selectedModelIndex = -1;
            }
            else
            {
                selectedModelIndex = index;
                ModelEditor me = getSelectedModel();
                FSModelType type = me.getModelType();
                UserControl uc = ucum.getSelectedPanel(type);

                // A model type without its own panel falls back to the general panel; a panel that
                // is found is cast to IModelUC to receive the model.
                if (uc != null)
                {
                    uc.BringToFront();
                    ((IModelUC)uc).setModel(me);
                }
                else
                {
                    ucum.ucPanel.BringToFront();
                }
            }
            ucpm.pictureBox1.Refresh();
        }

        public void changePivot(int index)
        {
            UnivModelEditor me = getSelectedUnivModel();

            if (me == null || index < 0 || index >= me.models.Length)
            {
                return;
            }

            // Spacers belong to the non-pivot positions: they are collected in position order
            // skipping the old pivot, then handed out in the same order skipping the new one. With
            // three models, pivot 1 and new pivot 0, spacers [s0, s2] go to models 1 and 2, while
            // model 0 keeps whatever spacer it had.
            String[] spacers = new String[me.models.Length - 1];

            if (index != me.mainLevel)
            {
                for (int a = 0; a < me.models.Length; a++)
                {
                    if (a != me.mainLevel)
                    {
                        if (a > me.mainLevel)
                        {
                            spacers[a - 1] = me.models[a].Spacer;
                        }
                        else
                        {
                            spacers[a] = me.models[a].Spacer;
                        }
                    }
                }

                for (int a = 0; a < me.models.Length; a++)
                {
                    if (a != index)
                    {
                        if (a > index)
                        {
                            me.models[a].Spacer = spacers[a - 1];
                        }
                        else
                        {
                            me.models[a].Spacer = spacers[a];
                        }
                    }
                }
            }

            me.mainLevel = index;
            ucpm.pictureBox1.Refresh();
        }

        public void addUnivModel(params UnivModelEditor[] newUM)
        {
            // addArrayItem fills a new array of the combined length, and the cast works because
            // that array was created as UnivModelEditor[]; the last added model becomes selected.
            ume = (UnivModelEditor[])addArrayItem(ume, new UnivModelEditor[ume.Length + newUM.Length], newUM);
            selectedUnivModelIndex = ume.Length - 1;

            ucml.lbModelList.Items.AddRange(newUM);
            ucml.lbModelList.SelectedIndex = selectedUnivModelIndex;
        }

        public void addUnivModel(params UnivModel[] um)
        {
            UnivModelEditor[] ume = new UnivModelEditor[um.Length];

            for (int a = 0; a < um.Length; a++)
            {
                ume[a] = new UnivModelEditor(um[a]);
            }
            addUnivModel(ume);
        }

        public void clearUnivModel()
        {
            ucml.lbModelList.Items.Clear();
            ume = new UnivModelEditor[0];
            // selectUnivModel(-1) also empties the painted list and the name box and shows the
            // general panel.
            selectUnivModel(-1);
        }

        public void deleteUnivMode()
        {
            int selectedIndex = selectedUnivModelIndex;
            if (ume == null)
            {
                return;
            }
            if (ume.Length == 0)
            {
                return;
            }

            ume = (UnivModelEditor[])delArrayItem(ume, new UnivModelEditor[ume.Length - 1], selectedUnivModelIndex);
            ucml.lbModelList.Items.RemoveAt(selectedUnivModelIndex);
            // The index is kept so the next model moves into the deleted slot; if the last one was
            // deleted it steps back, reaching -1 once the list is empty.
            selectedUnivModelIndex = selectedIndex;
            if (selectedUnivModelIndex >= ume.Length)
            {
                selectedUnivModelIndex--;
            }
            ucml.lbModelList.SelectedIndex = selectedUnivModelIndex;
        }

        public void addModel(FSModelType type, bool prev)
        {
            // With no sub-model selected the new one goes in at 0; with prev set it takes the
            // current index and lands before the selected one, otherwise it goes right after it.
            int ml = getSelectedMainLevel();
            if (getSelectedModel() == null)
            { //is null condition, it's same with condition below because selectedModelIndex was set to -1 on 'selectModle' method.
                selectedModelIndex = 0;
            }
            else if(!prev) {
                selectedModelIndex++;
            }
            addModel(getModelEditor(type), selectedModelIndex);
        }

        public void addModel(ModelEditor me, int insertIndex)
        {
            UnivModelEditor ume = getSelectedUnivModel();
            if (ume == null)
            {
                return;
            }

            // add keeps the pivot on the same model, and each spacer with its own model.
            ume.add(me, insertIndex);
            // The painted list gets the same insert at the same index, keeping both lists aligned
            // for selectModel.
            ucpm.models.Insert(insertIndex, me);

            ucpm.setTextBox();
            selectModel(insertIndex);
        }

        public void refreshModel()
        {
            ucpm.Refresh();
        }
        public void deleteModel()
        {
            UnivModelEditor ume = getSelectedUnivModel();
            if (ume == null || getSelectedModel() == null)
            {
                return;
            }

            ume.delete(selectedModelIndex);
            ucpm.models.RemoveAt(selectedModelIndex);

            // Deleting the last sub-model steps the selection back; with none left it becomes -1
            // and selectModel shows the general panel.
            if (selectedModelIndex >= ume.models.Length)
            {
                selectedModelIndex--;
            }

            ucpm.setTextBox();
            selectModel(selectedModelIndex);
        }

        public static UnivModel[] getCopy(UnivModel[] models) {
            UnivModel[] newModels = new UnivModel[models.Length];

            for (int a = 0; a < newModels.Length; a++)
            {
                newModels[a] = models[a].Copy();
            }

            return newModels;
        }

        public static object[] addArrayItem(object[] original, object[] newArray, params object[] item)
        {
            // The caller must size newArray as original.Length + item.Length; a null newArray
            // returns the original unchanged.
            if (newArray == null)
            {
                return original;
            }
            for (int a = 0; a < original.Length; a++)
            {
                newArray[a] = original[a];
            }
            for (int a = 0; a < item.Length; a++)
            {
                newArray[original.Length + a] = item[a];
            }
            return newArray;
        }

        public static object[] insertArrayItem(object[] original, object[] newArray, object item, int insertIndex)
        {
            if (newArray == null)
            {
                return original;
            }
            int oldArrayIndex = 0;
            // The insert position is clamped to 0..original.Length: with a newArray one longer,
            // [a, b] with x at 1 becomes [a, x, b], and with x at 9 becomes [a, b, x].
            if (insertIndex < 0)
            {
                insertIndex = 0;
            }
            else if (insertIndex > original.Length)
            {
                insertIndex = original.Length;
            }

            for (int a = 0; a < newArray.Length; a++)
            {
                if (a == insertIndex)
                {
                    newArray[a] = item;
                }
                else
                {
                    newArray[a] = original[oldArrayIndex++];
                }
            }
            return newArray;
        }

        public static object[] delArrayItem(object[] original, object[] newArray, int delIndex)
        {
            if (original == null || newArray == null)
            {
                return original;
            }
            // Null arrays or an out-of-range index return the original unchanged; otherwise [a, b,
            // c] without index 1 becomes [a, c] in a newArray one shorter.
            if (delIndex < 0 || delIndex >= original.Length)
            {
                return original;
            }

            int index = 0;

            for (int a = 0; a < original.Length; a++)
            {
                if (a != delIndex)
                {
                    newArray[index++] = original[a];
                }
            }
            return newArray;
        }

        public static ModelEditor getModelEditor(FSUnivModel model)
        {
            FSModelType type = model.getModelType();

            switch (type)
            {
                case FSModelType.Pattern:
                    return new PatternEditor(model);
                case FSModelType.RNA_structure:
                    return new RNAStructureEditor(model);
                case FSModelType.Signal:
                    return new SignalEditor(model);
                default:
                    // Any type not listed, Count included, gets a CounterEditor.
                    return new CounterEditor(model);
            }
        }

        public static ModelEditor getModelEditor(FSModelType type)
        {
            switch (type)
            {
                case FSModelType.Pattern:
                    return new PatternEditor();
                case FSModelType.RNA_structure:
                    return new RNAStructureEditor();
                case FSModelType.Signal:
                    return new SignalEditor();
                default:
                    return new CounterEditor();
            }
        }
    }
}
