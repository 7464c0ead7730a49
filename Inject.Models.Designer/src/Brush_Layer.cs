/*
 * Holds brushes as plain data for XmlSerializer, following the WPF brush kinds: a base with
 * Opacity, a solid-color brush, and two gradient brushes that share stop, mapping and spread
 * settings. Cloning starts from a shallow member copy in the base, and the gradient layer then
 * replaces the stop collection.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using System.Xml.Serialization;

namespace Inject.Models.Designer {
	/// <summary>
	/// A property typed as this Brush can carry only the subclasses listed here; a new subclass
	/// needs an entry.
	/// </summary>
	[XmlInclude(typeof(SolidColorBrush))]
	[XmlInclude(typeof(LinearGradientBrush))]
	[XmlInclude(typeof(RadialGradientBrush))]
	public class Brush : System.ICloneable {
		#region Properties

		public double Opacity {
			get;
			set;
		}

		#endregion

		#region Interface Implementations

		public virtual object Clone() => MemberwiseClone();

		#endregion
	}

	public class SolidColorBrush : Brush {
		#region Properties

		public Color Color {
			get;
			set;
		}

		#endregion
	}

	public abstract class GradientBrush : Brush {
		#region Properties

		public ColorInterpolationMode ColorInterpolationMode {
			get;
			set;
		}

		public GradientStopCollection GradientStops {
			get;
			set;
		}

		public BrushMappingMode MappingMode {
			get;
			set;
		}

		public GradientSpreadMethod SpreadMethod {
			get;
			set;
		}

		#endregion
		#region Interface Implementations

		public override object Clone() {
			GradientBrush result = base.Clone() as GradientBrush;

			// Without this, the clone and the original would share one stop collection, so editing
			// one gradient would change both; a null collection stays null.
			result.GradientStops = result.GradientStops?.Clone();
			return result;
		}

		#endregion
	}

	public class RadialGradientBrush : GradientBrush {
		#region Properties

		public System.Windows.Point Center {
			get;
			set;
		}

		public System.Windows.Point GradientOrigin {
			get;
			set;
		}

		public double RadiusX {
			get;
			set;
		}

		public double RadiusY {
			get;
			set;
		}

		#endregion
	}

	public class LinearGradientBrush : GradientBrush {
		#region Properties

		public System.Windows.Point EndPoint {
			get;
			set;
		}

		public System.Windows.Point StartPoint {
			get;
			set;
		}

		#endregion
	}
}
