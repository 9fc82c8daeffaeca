/*
 * Wraps an opponent's VsUserBean as the shared player-info wrapper plus the tool types listed in
 * info.ToolList. No expiry is kept, so IsToolInUse is a plain membership test on that list.
 */
using Lantevan.Jallabex.Protocol.RaceVs3;
using System.Collections.Generic;

/// <summary>
/// RaceVas 通用信息包装
/// </summary>
public class Race3v3DataOppInfoWrapper
{
    #region getter, setter

    public Race3v3DataPlayerInfoWrapper playerInfo
    {
        get { return _playerInfo; }
    }

    public bool IsToolInUse(Vs3ToolType toolType)
    {
        for (int i = 0; i < _toolBox.Count; i++)
        {
            if (_toolBox[i] == toolType)
            {
                return true;
            }
        }

        return false;
    }

    #endregion

    #region private

    private Race3v3DataPlayerInfoWrapper _playerInfo;
    private List<Vs3ToolType> _toolBox = new List<Vs3ToolType>();

    public Race3v3DataOppInfoWrapper(VsUserBean info)
    {
        _playerInfo = new Race3v3DataPlayerInfoWrapper(info);
        if (info.ToolList != null)
        {
            // Keeps the bean's own list reference rather than a copy.
            _toolBox = info.ToolList;
        }
        else
        {
            _toolBox.Clear();
        }
    }

    #endregion
}
