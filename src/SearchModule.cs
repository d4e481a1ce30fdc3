/*
 * Registers the search view and view model as container-wide singletons, creates the view model at
 * once, then places the view into the search region by type.
 */
using Browser.Infrastructure;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;
using Search.ViewModels;

namespace Search
{
    public class SearchModule : IModule
    {
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;

        public SearchModule(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
        }

        public void Initialize()
        {
            _container.RegisterType<ISearchView, SearchView>( new ContainerControlledLifetimeManager());
            _container.RegisterType<ISearchViewModel, SearchViewModel>(new ContainerControlledLifetimeManager());


            // Building the view model here also builds its view, so the region later receives that
            // same singleton view instance.
            _container.Resolve<ISearchViewModel>();

            _regionManager.RegisterViewWithRegion(RegionNames.SearchRegion, typeof(ISearchView));
        }
    }
}
