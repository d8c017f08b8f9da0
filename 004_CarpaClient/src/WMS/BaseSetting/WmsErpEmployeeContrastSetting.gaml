<Form xmlns:cc="CarpaClient.Controls">
  <CheckBox Name="ContrastSetting" />
  <CheckBox Name="NotContrastSetting" />
  <Button Name="btnFilter" Text="查询" />
  <cc:FXGrid Name="grid">
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn2" />
  </cc:FXGrid>
  <Button Name="btnDown" Text="doDownInfo" />
  <Button Name="btnOk" Text="doOk" />
</Form>
