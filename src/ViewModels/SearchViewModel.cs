/*
 * Drives the search screen by building a default search model with one root node per
 * classification and keeping the search command's enabled state in step with model changes. A
 * search counts matches first, and only fetches and publishes results through the event aggregator
 * when that count is in range. Visibility for a classification is recalculated from the selections
 * made in the others.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Browser.Infrastructure;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Unity;
using Models;
using Models.Classification;

namespace Search.ViewModels
{
    public class SearchViewModel : ViewModelBase, ISearchViewModel
    {
	    private ISearchModel _search;
        private readonly IUnityContainer _container;

        public DelegateCommand SearchCommand { get; set; }

        public SearchViewModel(ISearchView view, IUnityContainer container)
            : base(view)
        {
            // The command must exist before SetDefaultValues, because model changes raised during
            // setup reach SearchPropertyChanged, which calls it.
            _container = container;

            // SearchCommand will be enabled when SearchModelValidator.IsValid(this.Search) returns true, see CanSearch method
            SearchCommand = new DelegateCommand(SearchAction, CanSearch);

            SetDefaultValues();
        }

        // Property Search
        public ISearchModel Search
        {
            get { return _search; }
            set
            {
                if (value != _search)
                {
                    _search = value;
                    // Subscribing each newly assigned model means any of its property changes
                    // re-evaluate whether the search command can run.
                    Search.PropertyChanged += SearchPropertyChanged;
                    OnPropertyChanged("Search");
                }
            }
        }

        private void SearchAction()
        {
            var searchService = _container.Resolve<ISearchService>();
            // The count is stored on the model before the range check, so it reflects the latest
            // attempt even when no results are fetched.
            Search.Count = searchService.Count(_search);

            // Results are fetched only for 1 to 1000 matches; for example, 1000 proceeds while 0
            // or 1001 stops here.
            if (Search.Count == 0 || Search.Count > 1000)
                return;
            
            var results = searchService.Search(_search);

			var eventAggregator = _container.Resolve<IEventAggregator>();
			// Results leave this view model only through this event, reaching whatever subscribes
			// to ShowResultsEvent.
			eventAggregator.GetEvent<ShowResultsEvent>().Publish(results);
        }

        private bool CanSearch()
        {
            return SearchModelValidator.IsValid(Search);
        }

        /// <summary>
        /// Update visibility for Geography, Source, Concept and Frequency nodes.
        /// </summary>
        private void UpdateVisibilityForAllClassifications()
        {
            UpdateVisibility(ClassificationName.Geography);
            UpdateVisibility(ClassificationName.Source);
            UpdateVisibility(ClassificationName.Concept);
            UpdateVisibility(ClassificationName.Frequency);
        }

        public void UpdateVisibility(ClassificationName name)
        {
            // Select all selected nodes because the selections represents conditions when
            // we calculate visibility for given ClassificationName.

            var selections = Search.CollectSelectionsExcept(name);

            var service = _container.Resolve<IClassificationLoaderService>();
            // The service decides which nodes of this classification stay visible, given the
            // selections made in the other classifications.
            var visible = service.CalculateVisibleNodes(selections, name);

            Search.ApplyVisibleNodes(visible);
        }

        public void UserEnteredKeyword()
        {
            if (Search.IsDefaultKeyword)
                Search.Keyword = "";
        }

        public void UserLeftKeyword()
        {
            // Restores the same placeholder text that SetDefaultValues uses, so an emptied field
            // shows the hint again.
            if (Search.Keyword == "")
                Search.Keyword = "Type your keyword";
        }

        private void SearchPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SearchCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Set initial state, there is no selected nodes. Nodes currently are not expanded, so there is 
        /// no Expanded node too.
        /// </summary>
        private void SetDefaultValues()
        {
            var service = _container.Resolve<IClassificationLoaderService>();
            // Each classification collection holds a single root model from the service, and
            // assigning through the property hooks up change notification.
            Search = new SearchModel
            {
                Keyword = "Type your keyword",
                Geography = new ObservableCollection<ClassificationItemModel> { service.GetClassificationModel(ClassificationName.Geography)},
                Source = new ObservableCollection<ClassificationItemModel> { service.GetClassificationModel(ClassificationName.Source)},
                Concept = new ObservableCollection<ClassificationItemModel> { service.GetClassificationModel(ClassificationName.Concept)},
                Frequency = new ObservableCollection<ClassificationItemModel> { service.GetClassificationModel(ClassificationName.Frequency)},
                SeriesType = new ObservableCollection<ClassificationItemModel> { service.GetClassificationModel(ClassificationName.SeriesType)}
            };

            // SeriesType is loaded above but is left out of this visibility pass.
            UpdateVisibilityForAllClassifications();
        }
    }
}
