/*
 * Describes a view: its id, render mode, camera position, optional photo position, pan, tilt,
 * field of view and ground height.
 */
namespace renvalio.prirator.sdk.viewer
{
    public class ViewState {
        public static string TYPE = "V";
        /// <summary>
        /// Possible renderMode values; the constructor leaves renderMode null rather than picking
        /// one.
        /// </summary>
        public static string RENDER_MODE_2D = "2d";
        public static string RENDER_MODE_3D = "3d";
        public static string RENDER_MODE_PHOTO_SPHERICAL = "photo_spherical";
        public static string RENDER_MODE_PHOTO_UAV = "photo_uav";
        public static string RENDER_MODE_PHOTO_OBLIQUE = "photo_oblique";
        /// <summary>
        /// Marker for an unknown ground height; unlike the mode strings, it is a compile-time
        /// const.
        /// </summary>
        public const double GROUND_UNDEFINED = -9999;
        public string viewId;
        public string renderMode;
        public Coordinate viewPosition;
        public PhotoPosition photoPosition;
        public double viewPan, viewTilt, viewFOV, groundHeight;
        public ViewState() {
            this.viewId = null;
            this.renderMode = null;
            this.viewPosition = null;
            this.photoPosition = null;
            this.viewPan = 0;
            this.viewTilt = 0;
            this.viewFOV = 0;
            // Starts as GROUND_UNDEFINED rather than 0, so an unset height is not mistaken for a
            // height of zero.
            this.groundHeight = GROUND_UNDEFINED;
        }
        public override string ToString() {
            return "[ViewState:viewId="+viewId+",renderMode="+renderMode+",viewPosition="+viewPosition+",photoPosition="+photoPosition+",viewPan="+viewPan+",viewTilt="+viewTilt+",viewFOV="+viewFOV+",groundHeight="+groundHeight+"]";
        }
    }
}
