namespace ZenteNia
{
    /// <summary>
    /// Marker for every frame decoder; the decoder tables hold their entries under this type.
    /// </summary>
    public interface InterfaceDecode
    {
    }
}
