/*
 * Holds string codes for the viewer's measurement techniques, numbered "0" to "9". All codes are
 * static, and the constructor takes no arguments and sets nothing.
 */
using System;

namespace renvalio.prirator.sdk.viewer
{
	public class ViewerActions
	{
      public ViewerActions()
      {
      }
      
      /// <summary>
      /// These codes are strings rather than integers. The fields are neither const nor readonly,
      /// so any code can reassign them.
      /// </summary>
      public static String MEASURE_TECHNIQUE_POINT_CLOUD_CLOSEST_POINT = "0";
      public static String MEASURE_TECHNIQUE_POINT_CLOUD_FLAT_SURFACE_INTERSECTION = "1";
      public static String MEASURE_TECHNIQUE_POINT_CLOUD_RIDGES_AND_CORNERS_INTERSECTION = "2";
      public static String MEASURE_TECHNIQUE_DEM_INTERSECTION = "3";
      public static String MEASURE_TECHNIQUE_FORWARD_INTERSECTION = "4";
      public static String MEASURE_TECHNIQUE_REFERENCE_PLANES_INTERSECTION = "5";
      public static String MEASURE_TECHNIQUE_GROUND_SURFACE_INTERSECTION = "6";
      public static String MEASURE_TECHNIQUE_MESH_INTERSECTION = "7";
      public static String MEASURE_TECHNIQUE_FLOATING_MARK = "8";
      public static String MEASURE_TECHNIQUE_3D_MEASUREMENT = "9";
   }
}
