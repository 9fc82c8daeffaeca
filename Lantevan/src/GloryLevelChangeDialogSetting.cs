/*
 * Carries a starting and a target reputation level plus a click callback.
 */
using Lantevan.JallaBex.Protocol.Common;
using System;

public class GloryLevelChangeDialogSetting
{
    public ReputationLevel fromGloryLevel;
    public Action onClick;
    public ReputationLevel toGloryLevel;
}
