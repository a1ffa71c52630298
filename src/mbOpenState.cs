/*
 * Numbers the stages of opening a playlist and then a media item, with begin and end pairs for
 * codec, license and individualization steps, as consecutive values from 0 to 21.
 */
namespace BrowseUI
{
    public enum mbOpenState
    {
        mbosUndefined = 0,
        mbosPlaylistChanging = 1,
        mbosPlaylistLocating = 2,
        mbosPlaylistConnecting = 3,
        mbosPlaylistLoading = 4,
        mbosPlaylistOpening = 5,
        mbosPlaylistOpenNoMedia = 6,
        mbosPlaylistChanged = 7,
        mbosMediaChanging = 8,
        mbosMediaLocating = 9,
        mbosMediaConnecting = 10,
        mbosMediaLoading = 11,
        mbosMediaOpening = 12,
        mbosMediaOpen = 13,
        mbosBeginCodecAcquisition = 14,
        mbosEndCodecAcquisition = 15,
        /// <summary>
        /// The hex literals continue the decimal run, since 0x10 is 16 and 0x15 is 21.
        /// </summary>
        mbosBeginLicenseAcquisition = 0x10,
        mbosEndLicenseAcquisition = 0x11,
        mbosBeginIndividualization = 0x12,
        mbosEndIndividualization = 0x13,
        mbosMediaWaiting = 20,
        mbosOpeningUnknownURL = 0x15
    }
}
