/*
 * Starts the app: builds the container, initialises the search module, points a list box at
 * published results and hosts the view registered for the search region in a window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Browser.Infrastructure;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Models;
using Search;
using Unity;

namespace Browser
{
	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			var container = CreateContainer();
			container.Resolve<SearchModule>().Initialize();

			var results = new ListBox();
			container.Resolve<IEventAggregator>().GetEvent<ShowResultsEvent>().Subscribe(titles => results.ItemsSource = titles);
			// The region manager only records a view type per region, so the view is resolved from
			// that type here; the cast needs the concrete RegionManager.
			var view = container.Resolve(((RegionManager)container.Resolve<IRegionManager>()).Views[RegionNames.SearchRegion]);
			new Application().Run(new Window { Title = "Search", Content = new DockPanel { Children = { results, (UIElement)view } } });
		}

		public static IUnityContainer CreateContainer()
		{
			var container = new UnityContainer();
			// A single instance serves both interfaces, so searches and tree views share the same
			// cached nodes and picks.
			var service = new SeriesService();
			container.RegisterInstance<ISearchService>(service);
			container.RegisterInstance<IClassificationLoaderService>(service);
			container.RegisterInstance<IRegionManager>(new RegionManager());
			return container.RegisterInstance<IEventAggregator>(new EventAggregator());
		}
	}
}
