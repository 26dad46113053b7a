using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// The contacts of an account version (Data, shown by DataBind). setFieldColor marks in red what
    /// differs from the contact of the same name in an earlier version, and a whole row when that
    /// version had no such contact.
    /// </summary>
    public partial class UcContactsInfo : System.Web.UI.UserControl
    {
        protected GridView gvContacts;

        public List<McsPermitContactsDto> Data { get; set; }

        public override void DataBind()
        {
            gvContacts.DataSource = Data;
            gvContacts.DataBind();
        }

        public void resetFieldColor()
        {
            foreach (GridViewRow row in gvContacts.Rows)
            {
                row.ForeColor = Color.Black;
            }
        }

        /// <summary>The rows are the contacts in order; cells 0-5 name, phone, extension, cell, fax, e-mail.</summary>
        public void setFieldColor(List<McsPermitContactsDto> contacts, List<McsPermitContactsDto> histContacts)
        {
            for (int i = 0; i < gvContacts.Rows.Count; i++)
            {
                McsPermitContactsDto contact = contacts[i];
                McsPermitContactsDto earlier = histContacts.FirstOrDefault(hist => StringUtil.isEqual(hist.ContactName, contact.ContactName));
                if (earlier == null)
                {
                    gvContacts.Rows[i].ForeColor = Color.Red;
                    continue;
                }
                string[] now = { contact.BusPhone, contact.BusPhoneExt, contact.CellPhone, contact.Fax, contact.EmailId };
                string[] then = { earlier.BusPhone, earlier.BusPhoneExt, earlier.CellPhone, earlier.Fax, earlier.EmailId };
                for (int cell = 0; cell < now.Length; cell++)
                {
                    gvContacts.Rows[i].Cells[cell + 1].ForeColor = StringUtil.isEqual(now[cell], then[cell]) ? Color.Black : Color.Red;
                }
            }
        }
    }
}
