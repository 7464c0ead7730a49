namespace Inject.Modules.Compiler.Integration
{
    /// <summary>
    /// What the phase mapping collection editor asks of an extract or load phase descriptor.
    /// </summary>
    public interface IDataActivityDescriptor
    {
        void SetPhase(PhaseMappingDescriptor descriptor);
        void SetSpecification(PhaseMappingDescriptor descriptor);
        void Remove(PhaseMappingDescriptor descriptor);
        void Move(int oldIndex, int newIndex);
    }
}
