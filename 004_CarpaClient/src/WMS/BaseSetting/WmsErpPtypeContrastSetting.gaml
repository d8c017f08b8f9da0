<Form xmlns:cc="CarpaClient.Controls">
  <CheckBox Name="ContrastSetting" />
  <CheckBox Name="NotContrastSetting" />
  <Button Name="btnFilter" Text="doFilter" />
  <cc:FXGrid Name="grid">
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn3" />
  </cc:FXGrid>
  <Button Name="btnDown" Text="doDownInfo" />
  <Button Name="btnOk" Text="Saves every grid row after confirmation" />
</Form>
