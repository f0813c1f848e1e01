/*
 * Tests the form frm_opc_sample against the stub OPC servers by calling its private click handlers
 * by name and reading its private fields, then checking the text lines it puts in its list boxes.
 * xUnit builds a new FormTests for each test, so each test gets its own form, shown in the
 * constructor and disconnected and disposed in Dispose. Parallel runs are turned off because the
 * stubs keep static state that every test shares: the tag values, the AE subscriptions and the
 * list of running servers. Data changes and events come from stub timer threads, so those tests
 * poll with WaitFor instead of asserting at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using OPC_Conector_Sample;
using OPC_DA_API;
using OpcServers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OPC_Tests
{
    // Drives the form as the program does: its click handlers, its list boxes.
    public class FormTests : IDisposable
    {
        frm_opc_sample form = new frm_opc_sample();

        public FormTests()
        {
            // Show raises the form's Load event and creates its window before any handler runs.
            form.Show();
        }

        public void Dispose()
        {
            // Both disconnect handlers run even when a test never connected that side, so they
            // have to cope with a form that is not connected.
            Click("bt_DA_disconect", "bt_AE_disconect");
            form.Dispose();
        }

        void Click(params string[] buttons)
        {
            // A handler's name is the button's field name plus "_Click", spelling included; a
            // wrong name makes GetMethod return null and Invoke throw NullReferenceException.
            foreach (string button in buttons)
                typeof(frm_opc_sample).GetMethod(button + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        T Field<T>(string name)
        {
            // This reads a private instance field by name; if T is not the field's type, the cast
            // throws InvalidCastException.
            return (T)typeof(frm_opc_sample).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        List<string> Lines(string listBox)
        {
            // Convert.ToString turns each list item into its text, so items that are not strings
            // can still be matched as text.
            return Field<ListBox>(listBox).Items.Cast<object>().Select(Convert.ToString).ToList();
        }

        // Pumps the form's messages until count lines of the list hold text, for at most the given time.
        bool WaitFor(string listBox, string text, int count = 1, int milliseconds = 5000)
        {
            // The final count runs again after the loop, so a line that arrives during the last
            // sleep still passes. A negative check such as WaitFor(..., 2, 1500) only returns
            // false after the whole wait has passed.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (Lines(listBox).Count(line => line.Contains(text)) < count && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return Lines(listBox).Count(line => line.Contains(text)) >= count;
        }

        [Fact]
        public void DA_ServerBrows_lists_the_DA_server()
        {
            Click("bt_DA_broews_server");
            // GetServers returns only the ProgIDs whose class matches the requested kind, so the
            // DA browse lists just the DA entry.
            Assert.Equal(new[] { "OpcServers.DA.1" }, Field<ComboBox>("com_DA_server_list").Items.Cast<string>());
        }

        [Fact]
        public void DA_Connect_and_an_unknown_ProgID()
        {
            Click("bt_DA_broews_server", "bt_DA_Connect");
            Assert.EndsWith(" Connect to OpcServers.DA.1", Lines("li_DA_result").Single());
            // An empty ProgID is not in the stub's class table, so CreateInstance throws with
            // 0x80040154, which COM uses for "Class not registered".
            COMException ex = Assert.Throws<COMException>(() => new OPC_DA().Connect(""));
            Assert.Equal(unchecked((int)0x80040154), ex.ErrorCode);
        }

        [Fact]
        public void DA_AddGroup_twice_shows_the_servers_error_text()
        {
            Click("bt_DA_broews_server", "bt_DA_Connect", "bt_DA_ADD_Group", "bt_DA_ADD_Group");
            Assert.EndsWith(" Add Group to OPC Server Test", Lines("li_DA_result")[1]);
            Assert.EndsWith(" Add Group Error Duplicate name not allowed.", Lines("li_DA_result")[2]);
        }

        [Fact]
        public void DA_RemoveGroup_takes_the_group_and_its_items_away()
        {
            // Adding the group again only works if the remove took its name out of the server's
            // group table. Otherwise the last line would be the duplicate-name error.
            Click("bt_DA_broews_server", "bt_DA_Connect", "bt_DA_ADD_Group", "bt_DA_ADD_Item", "bt_DA_REMOVE_Group", "bt_DA_ADD_Group");
            Assert.EndsWith(" Add Group to OPC Server Test", Lines("li_DA_result").Last());
            Assert.Empty(Field<OPC_DA>("MY_OPC_DA").OPCItems);
        }

        [Fact]
        public void DA_AddItems_adds_both_items_and_an_unknown_one_gets_its_error()
        {
            Click("bt_DA_broews_server", "bt_DA_Connect", "bt_DA_ADD_Group", "bt_DA_ADD_Item");
            Assert.EndsWith(" Add Items Merker0 - to OPC Server ", Lines("li_DA_result")[2]);
            Assert.EndsWith(" Add Items M1.SpiralMixer_SpeedVal - to OPC Server ", Lines("li_DA_result")[3]);
            OPC_DA da = Field<OPC_DA>("MY_OPC_DA");
            // The stub gives an unknown ID the error OPC_E_UNKNOWNITEMID and a server handle of 0.
            // The count of 2 shows that the failed item is not added to OPCItems.
            OPC_DA.OPCItemList items = new OPC_DA.OPCItemList { new OPC_DA.OPCItem("Unknown") };
            da.Add_ItemRange(items);
            Assert.Equal(DaServer.OPC_E_UNKNOWNITEMID, items[0].Error);
            Assert.Equal("The item ID is not defined in the server address space.", da.GetErrorString(items[0].Error));
            Assert.Equal(2, da.OPCItems.Count);
        }

        [Fact]
        public void DA_IsSubscribed_ON_lists_the_values_and_OFF_stops_the_changes()
        {
            Click("bt_DA_broews_server", "bt_DA_Connect", "bt_DA_ADD_Group", "bt_DA_ADD_Item", "bt_DA_IsSubscribed_on");
            // Each new item starts with SentVersion 0 and each tag's Version is at least 1, so the
            // first update after subscribing sends every item, one line per item.
            Assert.True(WaitFor("li_DA_result", "Merker0-"));
            Assert.True(WaitFor("li_DA_result", "M1.SpiralMixer_SpeedVal-"));
            Click("bt_DA_IsSubscribed_off", "bt_DA_Write");
            // After OFF, the write gives the tag a new version that would go out at the next
            // update. The test waits 1.5 s for a second line and expects none.
            Assert.False(WaitFor("li_DA_result", "M1.SpiralMixer_SpeedVal-", 2, 1500));
        }

        [Fact]
        public void DA_Read_lists_quality_and_value()
        {
            Click("bt_DA_broews_server", "bt_DA_Connect", "bt_DA_ADD_Group", "bt_DA_ADD_Item", "bt_DA_Read");
            // The line ends in the form " - quality - value". The stub always reports quality 192.
            Assert.EndsWith(" - 192 - True", Lines("li_DA_result").Last());
        }

        [Fact]
        public void DA_Write_brings_20_as_a_data_change()
        {
            Click("bt_DA_broews_server", "bt_DA_Connect", "bt_DA_ADD_Group", "bt_DA_ADD_Item", "bt_DA_IsSubscribed_on");
            Assert.True(WaitFor("li_DA_result", "M1.SpiralMixer_SpeedVal-"));
            Click("bt_DA_Write");
            Assert.EndsWith(" Write Items 1 to OPC Server ", Lines("li_DA_result").Last());
            // A count of 2 waits for the first send and then the change that the write caused.
            // Because Tags is static, the value 20 stays on the tag for the tests that run after
            // this one.
            Assert.True(WaitFor("li_DA_result", "M1.SpiralMixer_SpeedVal-", 2));
            Assert.EndsWith("-192-20", Lines("li_DA_result").Last());
        }

        [Fact]
        public void DA_ItemsBrows_lists_the_item_IDs()
        {
            Click("bt_DA_broews_server", "bt_DA_Connect", "bt_DA_Items_Brows");
            // Skip(1) leaves out the connect line. The expected order is the order in which the
            // stub's Tags dictionary yields its keys.
            Assert.Equal(new[] { "Merker0", "M1.SpiralMixer_SpeedVal" }, Lines("li_DA_result").Skip(1));
        }

        [Fact]
        public void DA_Disconnect()
        {
            Click("bt_DA_broews_server", "bt_DA_Connect", "bt_DA_ADD_Group", "bt_DA_ADD_Item", "bt_DA_disconect");
            Assert.EndsWith(" Disconect OPC Server", Lines("li_DA_result").Last());
            Assert.Empty(Field<OPC_DA>("MY_OPC_DA").OPCItems);
        }

        [Fact]
        public void DA_Server_shutdown_raises_ShutdownRequested()
        {
            Click("bt_DA_broews_server", "bt_DA_Connect");
            OPC_DA da = Field<OPC_DA>("MY_OPC_DA");
            // The form's handler opens a message box: take it off and listen instead.
            da.ShutdownRequested -= (EventHandler<OPC_DA.EventArgs_ShutdownRequest>)Delegate.CreateDelegate(typeof(EventHandler<OPC_DA.EventArgs_ShutdownRequest>), form, "EV_Shutdown_ShutdownRequested");
            object sender = null;
            da.ShutdownRequested += (s, e) => sender = s;
            // Shutdown reaches every server in the static running list, including servers left
            // over from earlier tests. Only this test's client has to be the sender.
            ServerList.Shutdown("Closed by the operator");
            Assert.Same(da, sender);
        }

        [Fact]
        public void AE_ServerBrows_lists_the_AE_server()
        {
            Click("bt_AE_broews_server");
            Assert.Equal(new[] { "OpcServers.AE.1" }, Field<ComboBox>("com_AE_server_list").Items.Cast<string>());
        }

        [Fact]
        public void AE_Connect()
        {
            Click("bt_AE_broews_server", "bt_AE_Connect");
            Assert.EndsWith(" Connect to OpcServers.AE.1", Lines("li_AE_result").Single());
        }

        [Fact]
        public void AE_IsSubscribed_ON_lists_the_event_of_a_DA_write()
        {
            Click("bt_AE_broews_server", "bt_AE_Connect", "bt_AE_IsSubscribed");
            Assert.EndsWith(" OPC Alarme Events Subscription to OPC Server ", Lines("li_AE_result").Last());
            // Track adds an event only to subscriptions that exist at the moment of the write, so
            // the AE subscription has to be made before the DA write. Severity 500 is fixed by the
            // stub.
            Click("bt_DA_broews_server", "bt_DA_Connect", "bt_DA_ADD_Group", "bt_DA_ADD_Item", "bt_DA_Write");
            Assert.True(WaitFor("li_AE_result", " - M1.SpiralMixer_SpeedVal set to 20 - 500"));
        }

        [Fact]
        public void AE_Disconnect_ends_the_events()
        {
            Click("bt_AE_broews_server", "bt_AE_Connect", "bt_AE_IsSubscribed", "bt_AE_disconect");
            Assert.EndsWith(" OPC Server Disconnect ", Lines("li_AE_result").Last());
            Click("bt_DA_broews_server", "bt_DA_Connect", "bt_DA_ADD_Group", "bt_DA_ADD_Item", "bt_DA_Write");
            // After the AE disconnect, a DA write must produce no event line within 1 s.
            Assert.False(WaitFor("li_AE_result", " set to ", 1, 1000));
        }

        [Fact]
        public void AE_Server_shutdown_disconnects()
        {
            Click("bt_AE_broews_server", "bt_AE_Connect");
            ServerList.Shutdown("Closed by the operator");
            // The shutdown line comes right after the connect line, and the disconnect line
            // follows it. This shows that the form's shutdown handler disconnects on its own.
            Assert.EndsWith(" OPC Server ShutDownRequest ", Lines("li_AE_result")[1]);
            Assert.EndsWith(" OPC Server Disconnect ", Lines("li_AE_result")[2]);
        }
    }
}
