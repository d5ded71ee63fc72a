/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IResourceFactoryListener
{
    /// <summary>
    /// time is a float; capacity and storage are ints, for example 40 stored of 100.
    /// </summary>
    void OnResourceFactory(GameEntity entity, float time, int capacity, int storage);
}
