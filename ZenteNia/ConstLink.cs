/*
 * Defines the one-byte command codes carried in the third byte of every link frame; each handshake
 * step and application data has its own code.
 */
namespace ZenteNia
{
    public class ConstLink
    {
        public const byte Cmd_Invalid = 0;
        public const byte Cmd_SayHello = 1;//1- Client SayHello,Send Enecrypt Algorithm
        public const byte Cmd_AnswerHello = 2;//2- Server AnswerHello,Send Enecrypt Status;
        public const byte Cmd_RSACipher = 3;
        public const byte Cmd_AESCipher = 4;
        public const byte Cmd_HelloDone = 5;
        public const byte Cmd_AppData = 6;

    }
}
