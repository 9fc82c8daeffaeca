/*
 * Builds the server-choice dialog. On Awake it wires close and back to hide the dialog and return
 * to settings, and adds one item per server from ServerGate. It keeps a pending selection that
 * item clicks update, and only the go action writes it to ServerGate.defaultServerID and calls
 * LogonController.Relogon, so closing the dialog discards it.
 */
using UnityEngine;

public class ChangeServerControl : MonoBehaviour
{

    public ServersDialogView view
    {
        // Looked up with GetComponent on every access, so a ServersDialogView must sit on the same
        // GameObject.
        get
        {
            return GetComponent<ServersDialogView>();
        }
    }

    private int _selectedServerID = 0;

    private void Awake()
    {
        // Layout
        view.SetCloseEvent(() => {
            view.Hide();
            SettingController.ShowSetting();
        });
        view.SetKeyBack(() => {
            view.Hide();
            SettingController.ShowSetting();
        });
        view.SetGoEvent(() => 
        {
            view.Hide();
            ServerGate.defaultServerID = _selectedServerID;
            LogonController.Relogon();
        });

        // Setup Datas
        for(int i = 0; i < ServerGate.serverCount; i++)
        {
            CreateItem(ServerGate.GetServer(i));
        }

        // Starts from the current default, so pressing go without clicking any item relogs onto
        // the same server.
        _selectedServerID = ServerGate.defaultServerID;
    }


    private void CreateItem(ServerGate.ServerItem itemData)
    {
        var item = view.CreateItem();
        item.serverID = itemData.ID;
        // Only the server that is already the default starts out selected and marked current.
        item.isSelect = itemData.ID == ServerGate.defaultServerID;
        item.isnew = false;
        item.isCurrent = itemData.ID == ServerGate.defaultServerID;
        item.serverName = itemData.name;
        item.serverLoadState = ServerLoadState.Low;
        item.serverOpenTime = itemData.timestamp.ToString();
        item.serverIconURL = itemData.imageURL;
        item.isnew = itemData.isNew;
        item.SetClickEvent(() =>
        {
            // The view moves the highlight, and the id stays pending until go is pressed.
            view.SelectItem(item);
            _selectedServerID = item.serverID;
        });
    }
}
