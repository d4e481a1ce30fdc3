using System.Collections.Generic;
using Browser.Infrastructure;

namespace Models.Classification
{
	public enum ClassificationName { Geography, Source, Concept, Frequency, SeriesType }

	// A tree is a root named after it, with one child for each value.
	public class ClassificationItemModel : ViewModelBase
	{
		private bool _isVisible = true;

		public ClassificationName Classification { get; set; }
		public string Name { get; set; }
		public List<ClassificationItemModel> Children { get; } = new List<ClassificationItemModel>();
		public bool IsSelected { get; set; }
		public bool IsVisible { get { return _isVisible; } set { _isVisible = value; OnPropertyChanged("IsVisible"); } }
	}
}
