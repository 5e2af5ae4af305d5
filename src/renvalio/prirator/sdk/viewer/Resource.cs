/*
 * Carries a resource's id, bounds, color, name, type and content type as public fields, all null
 * after construction.
 */
using System;
namespace renvalio.prirator.sdk.viewer
{
    public class Resource {
        public static string TYPE = "R";
        public string resourceId;
        public Bounds bounds;
        public Color color;
        public string name;
        public String type;
        public String contentType;
        /// <summary>
        /// Takes no arguments, so any values must be assigned to the public fields afterwards.
        /// </summary>
        public Resource() {
            this.resourceId = null;
            this.bounds = null;
            this.color = null;
            this.name = null;
            this.type = null;
            this.contentType = null;
        }
        /// <summary>
        /// Prints every field except type.
        /// </summary>
        public override string ToString() {
            return "[Resource:id="+resourceId+",bounds="+bounds+",color="+color+",name="+name+",contentType="+contentType+"]";
        }
    }
}
