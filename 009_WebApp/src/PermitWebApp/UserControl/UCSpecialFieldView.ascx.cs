using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitGenUtil.Util.CustomControls;
using PermitServiceLayer.Service;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// The special fields that a permit type version defines for a screen's control (ScreenId,
    /// UserControlId): a text box per field. Data with DataBind shows saved values; the Get...
    /// methods give the values entered. In a page the fields are built in Init; a control made with
    /// LoadControl builds them in BindUCUI.
    /// </summary>
    public partial class UCSpecialFieldView : System.Web.UI.UserControl
    {
        private List<McsPermitSpecialFieldDto> fields;

        public int ScreenId { get; set; }
        public int UserControlId { get; set; }
        public string PermitCode { get; set; }
        public int PermitSequence { get; set; }
        public UCViewMode ViewMode { get; set; }
        /// <summary>True shows the values read-only whatever the mode.</summary>
        public bool setReadOnly { get; set; }
        public List<McsPermitSpecialFieldValueDto> Data { get; set; }
        /// <summary>The previous supplement's values (an amendment's): DataBind shows a changed value in red.</summary>
        public List<McsPermitSpecialFieldValueDto> PrevData { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            BindUCUI();
        }

        /// <summary>
        /// Builds the text boxes of the fields, once.
        /// </summary>
        public void BindUCUI()
        {
            if (fields != null)
            {
                return;
            }
            if (PermitCode == null)
            {
                // Placed in markup with only its screen and control: the permit type version in hand.
                PermitCode = UtilSettings.SessionContext.PermitCd;
                PermitSequence = UtilSettings.SessionContext.PermitSeqNbr;
            }
            fields = odowServiceLocator.getPermitSpecialFieldService().getPermitSpecialFieldList(PermitCode, PermitSequence, ScreenId, UserControlId);
            foreach (McsPermitSpecialFieldDto field in fields)
            {
                phFields.Controls.Add(new Label { Text = field.FieldName + (field.MandatoryF == "Y" ? " *" : "") + " : " });
                phFields.Controls.Add(new TextBox { ID = "fld" + field.FieldId, ReadOnly = setReadOnly || ViewMode == UCViewMode.View });
                phFields.Controls.Add(new Literal { Text = "<br/>" });
            }
        }

        public override void DataBind()
        {
            BindUCUI();
            foreach (McsPermitSpecialFieldDto field in fields)
            {
                McsPermitSpecialFieldValueDto value = Data == null ? null : Data.Find(v => v.FieldId == field.FieldId);
                textBox(field).Text = value == null ? "" : value.FieldValue;
                if (PrevData != null)
                {
                    McsPermitSpecialFieldValueDto prev = PrevData.Find(v => v.FieldId == field.FieldId);
                    textBox(field).ForeColor = (prev == null ? "" : prev.FieldValue) == textBox(field).Text ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                }
            }
        }

        public List<McsPermitSpecialFieldValueDto> GetMcsPermitSpecialFieldValueList()
        {
            return GetPermitSpecialFieldValueDtoVOList().Cast<McsPermitSpecialFieldValueDto>().ToList();
        }

        /// <summary>
        /// The values entered, with each field's name and whether it must be filled in.
        /// </summary>
        public List<PermitSpecialFieldValueDtoVO> GetPermitSpecialFieldValueDtoVOList()
        {
            BindUCUI();
            return fields.Select(field => new PermitSpecialFieldValueDtoVO
            {
                FieldId = field.FieldId,
                ScreenId = ScreenId,
                UserControlId = UserControlId,
                FieldName = field.FieldName,
                MandatoryF = field.MandatoryF,
                FieldValue = textBox(field).Text.Trim()
            }).ToList();
        }

        /// <summary>
        /// The values entered as the parameters of the permit type's edit rules (by field name).
        /// </summary>
        public List<PermitRuleParamVo> GetPermitRuleParamVoList()
        {
            BindUCUI();
            return fields.Select(field => new PermitRuleParamVo
            {
                ParamName = field.FieldName,
                ParamValue = textBox(field).Text.Trim(),
                DataType = field.DataType
            }).ToList();
        }

        private TextBox textBox(McsPermitSpecialFieldDto field)
        {
            return (TextBox)phFields.FindControl("fld" + field.FieldId);
        }
    }
}
