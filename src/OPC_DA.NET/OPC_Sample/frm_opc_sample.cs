/*
 * Windows Forms code-behind that drives one OPC DA client and one OPC AE client, both created once
 * in the constructor and reused by every button handler for the form's lifetime. The DA tab works
 * through a fixed sequence: list servers, connect to the name in the combo box, add the group
 * "Test", add two fixed item IDs, then subscribe, read or write. Read and Write only pick from the
 * items already held in MY_OPC_DA.OPCItems, so Add Items has to run first. The AE tab lists
 * servers, connects and creates a subscription. Every result is appended as a timestamped line to
 * a list box, and server callbacks are passed to the UI thread with BeginInvoke before they touch
 * the list boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

// Include OPC API
using OPC_DA_API;
using OPC_AE_API;

namespace OPC_Conector_Sample
{
    public partial class frm_opc_sample : Form
    {
        /// <summary>
        /// DA client shared by all DA handlers; its group and item state persists across clicks
        /// until Disconnect.
        /// </summary>
        OPC_DA MY_OPC_DA;
        /// <summary>
        /// AE client shared by the AE handlers in the same way.
        /// </summary>
        OPC_AE MY_OPC_AE;
        List<String> ItemIDs = new List<String>();
        public frm_opc_sample()
        {
            // Controls must exist before any handler can run, so InitializeComponent comes before
            // the clients are created.
            InitializeComponent();
            MY_OPC_DA = new OPC_DA();
            MY_OPC_AE = new OPC_AE();
        }

        private void bt_DA_broews_server_Click(object sender, EventArgs e)
        {
            try
            {
                // Enumerates DA servers on the local machine only; an exception here is shown in a
                // message box and leaves the combo box unchanged.
                string[] servers = OPC_DA_API.OPC_DA.GetDAServers("localhost");
                foreach (var server in servers)
                {
                    com_DA_server_list.Items.Add(server);
                    // Setting Text on every pass leaves the last listed server selected. Items is
                    // not cleared, so a second click appends the same names again.
                    com_DA_server_list.Text = server;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void bt_DA_Connect_Click(object sender, EventArgs e)
        {
            try
            {
                // The licence string is assigned before Connect is called.
                MY_OPC_DA.Licence = "Licence";
                // Connects to whatever text is in the combo box, typed or picked; if Connect
                // throws, the handlers below are not attached.
                MY_OPC_DA.Connect(com_DA_server_list.Text);
                // Handlers are attached only after a successful Connect, and each successful click
                // attaches them again.
                MY_OPC_DA.ShutdownRequested += EV_Shutdown_ShutdownRequested;
                MY_OPC_DA.DataChanged += EV_DataCallback_DataChanged;// Register to event dataschange
                DateTime Date = DateTime.Now;
                li_DA_result.Items.Add(Date + " Connect to " + com_DA_server_list.Text);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void bt_DA_disconect_Click(object sender, EventArgs e)
        {
            try
            {
                MY_OPC_DA.Disconnect();
                DateTime Date = DateTime.Now;
                li_DA_result.Items.Add(Date + " Disconect OPC Server");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void bt_DA_ADD_Group_Click(object sender, EventArgs e)
        {
            string GroupName;
            var date = DateTime.Now;
            try
            {
                // The group name "Test" is the shared key later used by RemoveGroup and
                // IsSubscribed.
                GroupName = "Test";
                // The meaning of the numeric arguments belongs to the OPC_DA API and is not
                // interpreted here.
                MY_OPC_DA.AddGroup(GroupName, 1, 500);
                date = DateTime.Now;
                li_DA_result.Items.Add(date + " Add Group to OPC Server " + GroupName);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                date = DateTime.Now;
                // Only COMException is caught, and its HRESULT is turned into text by the server.
                // Any other exception type leaves this handler.
                li_DA_result.Items.Add(date + " Add Group Error " + MY_OPC_DA.GetErrorString(ex.ErrorCode));
            }
        }

        private void bt_DA_REMOVE_Group_Click(object sender, EventArgs e)
        {
            // Uses the same "Test" name as Add Group. This call has no try/catch, so an exception
            // goes straight to the Windows Forms handler.
            MY_OPC_DA.RemoveGroup("Test");
        }

        private void bt_DA_ADD_Item_Click(object sender, EventArgs e)
        {
            try
            {
                OPC_DA.OPCItemList tmp = new OPC_DA.OPCItemList();
                // add a exist item , to the list
                tmp.Add(new OPC_DA.OPCItem("Merker0"));
                tmp.Add(new OPC_DA.OPCItem("M1.SpiralMixer_SpeedVal"));
                // Add_ItemRange reports failure per item through each entry's Error field rather
                // than by throwing, so the loop below checks every item.
                MY_OPC_DA.Add_ItemRange(tmp);
                DateTime Date = DateTime.Now;
                // For example, if "Merker0" gets Error 0 and the other item is rejected, one "to
                // OPC Server" line and one "Error" line with the server's message are logged.
                for (int i = 0; i < tmp.Count; i++)
                {
                    // add items
                    //item is added to opc server
                    if (tmp[i].Error == 0)
                        li_DA_result.Items.Add(Date + " Add Items " + tmp[i].ItemID + " - to OPC Server ");
                    else
                        li_DA_result.Items.Add(Date + " Add Items " + tmp[i].ItemID + " - Error " + MY_OPC_DA.GetErrorString(tmp[i].Error));
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void bt_DA_IsSubscribed_on_Click(object sender, EventArgs e)
        {
            try
            {
                // Turns subscription on for the "Test" group; this presumes Add Group has already
                // created it.
                MY_OPC_DA.IsSubscribed("Test", true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void bt_DA_IsSubscribed_off_Click(object sender, EventArgs e)
        {
            try
            {
                MY_OPC_DA.IsSubscribed("Test", false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void bt_DA_Read_Click(object sender, EventArgs e)
        {
            int i;
            String ReadItem;
            // Tmp collects the already-added item objects to read, not new items, so Read works on
            // what Add Items registered.
            OPC_DA.OPCItemList Tmp = new OPC_DA.OPCItemList();
            try
            {
                ReadItem = "Merker0";
                // If "Merker0" was never added, Tmp stays empty and nothing is logged.
                foreach (OPC_DA.OPCItem item in MY_OPC_DA.OPCItems)
                {
                    if (item.ItemID == ReadItem)
                        Tmp.Add(item);
                }
                // Read takes the list by ref and fills in Timestamp, Quality, DataValue and Error
                // on each entry.
                MY_OPC_DA.Read(ref Tmp);           
                for (i = 0; i < Tmp.Count; i++)
                {
                    // Timestamp is a Windows file time (100 ns ticks since 1601), and FromFileTime
                    // converts it to local time.
                    DateTime date = DateTime.FromFileTime(Tmp[i].Timestamp);
                    if (Tmp[i].Error == 0)
                    {
                        li_DA_result.Items.Add(Convert.ToString(date) + " - " + Tmp[i].Quality.ToString() + " - " + Tmp[i].DataValue.ToString());
                    }
                    else
                    {
                        DateTime Date = DateTime.Now;
                        li_DA_result.Items.Add(Convert.ToString(Date) + " Error Read Item " + Tmp[i].ItemID + " - " + MY_OPC_DA.GetErrorString(Tmp[i].Error));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void bt_DA_Write_Click(object sender, EventArgs e)
        {
            string WriteItem;
            OPC_DA.OPCItemList items = new OPC_DA.OPCItemList();
            try
            {
                // Holds one value, 20, for the single item that matches WriteItem.
                List<object> values = new List<object>();
                WriteItem = @"M1.SpiralMixer_SpeedVal";
                values.Add(20);
                foreach (OPC_DA.OPCItem item in MY_OPC_DA.OPCItems)
                {
                    if (item.ItemID == WriteItem)
                        items.Add(item);
                }
                // After Write, the per-item Error field is checked in the loop below.
                MY_OPC_DA.Write(items, values);
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].Error == 0)
                    {
                        DateTime Date = DateTime.Now;
                        // Each successful item logs the total count, so writing one item gives
                        // "Write Items 1".
                        li_DA_result.Items.Add(Date + " Write Items " + Convert.ToString(items.Count) + " to OPC Server ");

                    }
                    else
                    {
                        DateTime Date = DateTime.Now;
                        li_DA_result.Items.Add(Convert.ToString(Date) + " Error Write Item " + items[i].ItemID + " - " +
                            MY_OPC_DA.GetErrorString(items[i].Error));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void EV_DataCallback_DataChanged(object sender, OPC_DA.EventArgs_DataChange ev)
        {
            int i;
            // The DataChanged callback can arrive on a non-UI thread. BeginInvoke queues the same
            // method on the UI thread without blocking the caller, and the else branch then runs
            // there.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new OPC_DA.Event_DataChange(EV_DataCallback_DataChanged), sender, ev);
            }
            else
            {
                // Each notification can carry several items, and each gets its own line.
                for (i = 0; i < ev.Items.Count; i++)
                {
                    OPC_DA.OPCItem Item = ev.Items[i];
                    DateTime date = DateTime.FromFileTime(Item.Timestamp);
                    this.li_DA_result.Items.Add
                    (ev.Items[i].ItemID + "-" +
                    Convert.ToString(date) + "-" +
                    Convert.ToString(Item.Quality) + "-" +
                    Convert.ToString(Item.DataValue)
                    );
                }
            }
        }

        //Handle Shutdown
        private void EV_Shutdown_ShutdownRequested(object sender, OPC_DA.EventArgs_ShutdownRequest e)
        {
            MessageBox.Show("OPC DA Server Down");
        }

        private void bt_DA_Items_Brows_Click(object sender, EventArgs e)
        {
            List<String> MyItems = new List<String>();
            try
            {
                // "*" is passed as the browse filter, and the results come back through the ref
                // list.
                MY_OPC_DA.BrowseOPCItemIDs("*", ref MyItems);
                for (int I = 0; I < MyItems.Count; I++)
                {
                    li_DA_result.Items.Add(MyItems[I]);
                }
            }
           catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void bt_AE_broews_server_Click(object sender, EventArgs e)
        {
            try
            {
                // Enumerates AE servers on the local machine, filling the combo box the same way
                // as the DA browse.
                string[] servers = OPC_AE_API.OPC_AE.ServerEnum.GetLocalAeServers();
                foreach (var server in servers)
                {
                    com_AE_server_list.Items.Add(server);
                    com_AE_server_list.Text = server;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void bt_AE_Connect_Click(object sender, EventArgs e)
        {
            try
            {
                MY_OPC_AE.Licence = "Licence";
                MY_OPC_AE.Connect(com_AE_server_list.Text);
                DateTime Date = DateTime.Now;
                li_AE_result.Items.Add(Date + " Connect to " + com_AE_server_list.Text);
                // The shutdown handler is attached after a successful Connect and after the log
                // line.
                MY_OPC_AE.ServerShutdown += EV_ShutDownRequest;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void bt_AE_disconect_Click(object sender, EventArgs e)
        {
            try
            {
                MY_OPC_AE.Disconnect();
                DateTime Date = DateTime.Now;
                li_AE_result.Items.Add(Date + " OPC Server Disconnect ");
}
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Called when the AE server announces shutdown. The client disconnects first, then two
        /// lines are logged with the same timestamp.
        /// </summary>
        private void EV_ShutDownRequest(string reason)
        {
            try
            {
                MY_OPC_AE.Disconnect();
                DateTime Date = DateTime.Now;
                li_AE_result.Items.Add(Date + " OPC Server ShutDownRequest ");
                li_AE_result.Items.Add(Date + " OPC Server Disconnect ");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void EV_AE_Changed(OPC_AE_API.OPC_AE.EventNotification[] notifications, bool refresh, bool lastRefresh)
        {
            if (InvokeRequired)
            {
                // Marshals the AE callback to the UI thread, passing all three arguments
                // unchanged.
                BeginInvoke(new OPC_AE_API.OPC_AE.EventChangedEventHandler(EV_AE_Changed), notifications, refresh, lastRefresh);
            }
            else
            {
                // Only the first notification in the batch is written to the list.
                li_AE_result.Items.Add(Convert.ToString(notifications[0].Time) + " - " + notifications[0].Message + " - " + notifications[0].Severity);
            }
        }
        private void bt_AE_IsSubscribed_Click(object sender, EventArgs e)
        {
            try
            {
                OPC_AE_API.OPC_AE.SubscriptionState state = new OPC_AE_API.OPC_AE.SubscriptionState();
                // BufferTime and Active are set on the state object before it is passed to
                // CreateSubscription.
                state.BufferTime = 100;
                OPC_AE_API.OPC_AE.SubscriptionFilters filter = new OPC_AE_API.OPC_AE.SubscriptionFilters();
                state.Active = false;
                // The subscription is held only in a local variable; the EventChanged handler is
                // attached after it is created.
                OPC_AE_API.OPC_AE.Subscription Subs = MY_OPC_AE.CreateSubscription(state, 0);
                state.Active = true; 
                Subs.EventChanged += EV_AE_Changed;
                DateTime Date = DateTime.Now;
                li_AE_result.Items.Add(Date + " OPC Alarme Events Subscription to OPC Server ");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void tabPage1_Click(object sender, EventArgs e)
        {

        }

        private void frm_opc_sample_Load(object sender, EventArgs e)
        {

        }
    }
}
