/*
 * Holds the search form's state: a keyword, a result count and five classification trees whose
 * nodes carry the user's picks. Services read picks through CollectSelectionsExcept and push
 * visibility back through ApplyVisibleNodes. The validator decides whether the keyword is worth
 * searching.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Browser.Infrastructure;
using Models.Classification;

namespace Models
{
	public interface ISearchModel : INotifyPropertyChanged
	{
		string Keyword { get; set; }
		bool IsDefaultKeyword { get; }
		int Count { get; set; }
		List<ClassificationItemModel> CollectSelectionsExcept(ClassificationName? name);
		void ApplyVisibleNodes(IDictionary<ClassificationItemModel, bool> visibleNodes);
	}

	public class SearchModel : ViewModelBase, ISearchModel
	{
		private string _keyword;
		private int _count;

		public ObservableCollection<ClassificationItemModel> Geography { get; set; }
		public ObservableCollection<ClassificationItemModel> Source { get; set; }
		public ObservableCollection<ClassificationItemModel> Concept { get; set; }
		public ObservableCollection<ClassificationItemModel> Frequency { get; set; }
		public ObservableCollection<ClassificationItemModel> SeriesType { get; set; }
		public string Keyword { get { return _keyword; } set { _keyword = value; OnPropertyChanged("Keyword"); } }
		/// <summary>
		/// The placeholder text counts as no keyword; the comparison is exact and case-sensitive.
		/// </summary>
		public bool IsDefaultKeyword => Keyword == "Type your keyword";
		public int Count { get { return _count; } set { _count = value; OnPropertyChanged("Count"); } }

		// The ticked nodes of the trees but the named one.
		public List<ClassificationItemModel> CollectSelectionsExcept(ClassificationName? name)
		{
			// Flattens the five collections to their roots, drops roots of the named tree, then
			// tests each root and its children. Passing null keeps every tree, since no
			// Classification equals null. A ticked root is returned alongside its ticked children.
			return new[] { Geography, Source, Concept, Frequency, SeriesType }.SelectMany(tree => tree)
				.Where(root => root.Classification != name)
				.SelectMany(root => root.Children.Concat(new[] { root }))
				.Where(node => node.IsSelected).ToList();
		}

		public void ApplyVisibleNodes(IDictionary<ClassificationItemModel, bool> visibleNodes)
		{
			foreach (var pair in visibleNodes)
				pair.Key.IsVisible = pair.Value;
		}
	}

	public static class SearchModelValidator
	{
		public static bool IsValid(ISearchModel search) => !search.IsDefaultKeyword && !string.IsNullOrWhiteSpace(search.Keyword);
	}
}
