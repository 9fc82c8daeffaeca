/*
 * Bundles an award type and amount, a reputation level and an OK callback.
 */
using Lantevan.JallaBex.Protocol.Common;
using System;

public class GloryUpDialogSetting
{
    public AwardType awardType;
    public int awardValue;
    public ReputationLevel reputationLevel;
    public Action onOK;
}
