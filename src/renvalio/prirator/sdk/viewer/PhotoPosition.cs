/*
 * Pairs a photo id with a Coordinate and a resource id; the constructor leaves type null, and
 * ToString prints all four fields.
 */
using System;
namespace renvalio.prirator.sdk.viewer
{
    public class PhotoPosition {
        /// <summary>
        /// Static class-level marker, separate from the per-instance type field.
        /// </summary>
        public static string TYPE = "P";
        public string photoId;
        public Coordinate location;
        public string resourceId;
        public String type;
        public PhotoPosition(string photoId, Coordinate location, string resourceId) {
            this.photoId = photoId;
            this.location = location;
            this.resourceId = resourceId;
            this.type = null;
        }
        public override string ToString() {
            return "[PhotoPosition:photoId="+photoId+",location="+location+",resourceId="+resourceId+",type="+type+"]";
        }
    }
}
