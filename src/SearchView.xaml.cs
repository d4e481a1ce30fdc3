/*
 * Code-behind that forwards keyword focus changes and node clicks to the view model held in
 * DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using Browser.Infrastructure;
using Models.Classification;
using Search.ViewModels;

namespace Search
{
	public interface ISearchView : IView { }

	public partial class SearchView : UserControl, ISearchView
	{
		public SearchView() { InitializeComponent(); }

		private ISearchViewModel ViewModel => (ISearchViewModel)DataContext;

		private void KeywordGotFocus(object sender, RoutedEventArgs e) { ViewModel.UserEnteredKeyword(); }

		private void KeywordLostFocus(object sender, RoutedEventArgs e) { ViewModel.UserLeftKeyword(); }

		private void NodeClicked(object sender, RoutedEventArgs e)
		{
			// Walks Geography, Source, Concept and Frequency in enum order, asking the view model
			// to refresh each tree's visibility.
			for (var name = ClassificationName.Geography; name <= ClassificationName.Frequency; name++)
				ViewModel.UpdateVisibility(name);
		}
	}
}
