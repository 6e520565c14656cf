/*
 * Gathers AutoMapper profiles into one static configuration and rebuilds the shared Mapper each
 * time a profile is added.
 */
using AutoMapper;

namespace VelraTro.AutoMapper
{
    public abstract class AutoMapperConfiguration : Profile
    {
        private static readonly MapperConfigurationExpression _expression = new MapperConfigurationExpression();

        /// <summary>
        /// Configure runs from the base constructor, before any derived constructor body.
        /// </summary>
        protected AutoMapperConfiguration()
        {
            Configure();
        }

        public static IMapper Mapper { get; private set; }

        public abstract void Configure();

        public static void Add(AutoMapperConfiguration configuration)
        {
            _expression.AddProfile(configuration);
            // Mapper stays null until the first Add; each call rebuilds it from all profiles added
            // so far.
            Mapper = new MapperConfiguration(_expression).CreateMapper();
        }
    }
}
