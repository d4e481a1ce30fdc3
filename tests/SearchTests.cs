/*
 * Tests the search view model against the real container and series.txt, with the test class
 * itself posing as the view. xUnit builds a new instance for each test, so each test gets its own
 * container, trees, picks and subscribers. One test checks that a pick in another tree hides
 * values; the other walks through the keyword placeholder and a search that publishes results.
 */
using System.Collections.Generic;
using System.Linq;
using Browser;
using Browser.Infrastructure;
using Microsoft.Practices.Prism.Events;
using Models;
using Models.Classification;
using Unity;
using Xunit;

namespace Search.ViewModels.Tests
{
	// Stands in for the WPF view, which cannot load here.
	public class SearchTests : ISearchView
	{
		private readonly IUnityContainer _container = Program.CreateContainer();
		private readonly SearchViewModel _viewModel;

		public SearchTests() { _viewModel = new SearchViewModel(this, _container); }

		public object DataContext { get; set; }

		private ClassificationItemModel Node(ClassificationName name, string value) =>
			_container.Resolve<IClassificationLoaderService>().GetClassificationModel(name).Children.Single(node => node.Name == value);

		[Fact]
		public void TickNarrowsOtherTree()
		{
			Node(ClassificationName.Source, "INSEE").IsSelected = true;
			Node(ClassificationName.Geography, "Japan").IsSelected = true;
			_viewModel.UpdateVisibility(ClassificationName.Geography);
			Assert.True(Node(ClassificationName.Geography, "France").IsVisible);
			// The Japan tick lies in the tree being refreshed, so only the INSEE pick narrows it:
			// France stays visible and Germany is hidden.
			Assert.False(Node(ClassificationName.Geography, "Germany").IsVisible);
		}

		[Fact]
		public void KeywordAndSearch()
		{
			var published = new List<IList<string>>();
			_container.Resolve<IEventAggregator>().GetEvent<ShowResultsEvent>().Subscribe(published.Add);
			var search = _viewModel.Search;
			_viewModel.UserEnteredKeyword();
			Assert.Equal("", search.Keyword);
			_viewModel.UserLeftKeyword();
			Assert.True(search.IsDefaultKeyword);
			Assert.False(_viewModel.SearchCommand.CanExecute(null));

			search.Keyword = "gdp";
			_viewModel.UserLeftKeyword();
			Node(ClassificationName.Frequency, "Annual").IsSelected = true;
			_viewModel.SearchCommand.Execute(null);
			Assert.Equal(new[] { "GDP France", "GDP Japan" }, published.Single());
			Assert.Equal(2, search.Count);

			search.Keyword = "trade";
			_viewModel.SearchCommand.Execute(null);
			Assert.Equal(0, search.Count);
			// A search that finds nothing still updates Count but publishes no second list.
			Assert.Single(published);
		}
	}
}
