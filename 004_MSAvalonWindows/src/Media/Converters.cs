using System.ComponentModel;

namespace MSAvalon.Windows.Media
{
	// The converters that the media types name in their [TypeConverter] attributes; the markup
	// reader parses those types itself, so these keep TypeConverter's behaviour.
	public class PathSegmentConverter : TypeConverter {}
	public class ArcSegmentConverter : TypeConverter {}
	public class MediaDataConverter : TypeConverter {}
	public class AudioDataConverter : TypeConverter {}
	public class BezierSegmentConverter : TypeConverter {}
	public class BrushConverter : TypeConverter {}
}
