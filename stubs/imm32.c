/* Stand-in for the Windows IME manager (imm32.dll) on a machine with no IME open.
   Built to libimm32.so beside the exe, where Mono finds it for "imm32.dll". */
#include <stdint.h>

intptr_t ImmGetContext(intptr_t hwnd) { return 0; }
int ImmReleaseContext(intptr_t hwnd, intptr_t himc) { return 1; }
int ImmGetOpenStatus(intptr_t himc) { return 0; }
int ImmGetConversionStatus(intptr_t himc, int32_t *conversion, int32_t *sentence) { return 0; }
int32_t ImmSimulateHotKey(intptr_t hwnd, int32_t hotkey) { return 0; }
