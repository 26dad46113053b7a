// Stands in for AjaxControlToolkit.TabContainer and TabPanel (AjaxControlToolkit 7.x). The panels
// are the container's child controls; the header row shows one link per visible panel, a click
// posts back and makes that panel the active one (ActiveTabChanged), and only the active panel's
// content is rendered. As the toolkit's client state does, the clicked tab is the active one from
// the postback's data on, before the page's Load.
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    [ParseChildren(false)]
    [PersistChildren(true)]
    public class TabContainer : WebControl, IPostBackDataHandler
    {
        public event EventHandler ActiveTabChanged;

        public bool AutoPostBack { get; set; }

        public int ActiveTabIndex
        {
            get { object o = ViewState["ActiveTabIndex"]; return o == null ? 0 : (int)o; }
            set { ViewState["ActiveTabIndex"] = value; }
        }

        /// <summary>
        /// Builds a new list on each read, so adding to it or removing from it does not change the
        /// container. The toolkit's TabPanelCollection adds or removes the panel itself.
        /// </summary>
        public List<TabPanel> Tabs
        {
            get
            {
                List<TabPanel> tabs = new List<TabPanel>();
                foreach (Control control in Controls)
                {
                    if (control is TabPanel)
                    {
                        tabs.Add((TabPanel)control);
                    }
                }
                return tabs;
            }
        }

        public TabPanel ActiveTab
        {
            get
            {
                List<TabPanel> tabs = Tabs;
                return ActiveTabIndex >= 0 && ActiveTabIndex < tabs.Count ? tabs[ActiveTabIndex] : null;
            }
            set { ActiveTabIndex = Tabs.IndexOf(value); }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            if (postCollection["__EVENTTARGET"] != UniqueID)
            {
                return false;
            }
            ActiveTabIndex = int.Parse(postCollection["__EVENTARGUMENT"]);
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
            if (ActiveTabChanged != null)
            {
                ActiveTabChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Page.RegisterRequiresPostBack(this);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            List<TabPanel> tabs = Tabs;
            writer.Write("<div class=\"ajax__tab_header\">");
            for (int i = 0; i < tabs.Count; i++)
            {
                if (!tabs[i].Visible)
                {
                    continue;
                }
                writer.Write("<a id=\"" + tabs[i].ClientID + "_tab\" class=\"ajax__tab" + (i == ActiveTabIndex ? " ajax__tab_active" : "") + "\" href=\"javascript:"
                    + Page.ClientScript.GetPostBackEventReference(this, i.ToString()) + "\">" + tabs[i].HeaderText + "</a> ");
            }
            writer.Write("</div>");
            TabPanel active = ActiveTab;
            if (active != null && active.Visible)
            {
                active.RenderControl(writer);
            }
        }
    }

    [ParseChildren(false)]
    [PersistChildren(true)]
    public class TabPanel : WebControl
    {
        public string HeaderText { get; set; }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }
    }
}
