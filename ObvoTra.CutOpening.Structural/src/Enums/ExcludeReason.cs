namespace ObvoTra.CutOpening.Structural.Enums
{
    /// <summary>
    /// Why a clash pair gets no opening.
    /// </summary>
    public enum ExcludeReason
    {
        NotExcluded,
        OpeningIsToSmall,
        NoInterferenceSettings,
        DoesNotMeetInterferenceRequirements,
        NoOffsetSettings,
        OffsetInterferenceJoinOpeningsSettingsNotFound,
        NotSupportedCuttingElement,
        InsulationNotFound,
        NoJoinSettings,
        CuttingElementNotFound,
        UnexpectedErrorOccured
    }
}
