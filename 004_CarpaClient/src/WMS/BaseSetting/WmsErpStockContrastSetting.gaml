<Form xmlns:cc="CarpaClient.Controls">
  <CheckBox Name="ContrastSetting" />
  <CheckBox Name="NotContrastSetting" />
  <Button Name="btnFilter" Text="过滤" />
  <cc:FXGrid Name="grid">
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn2" />
  </cc:FXGrid>
  <Button Name="btnDown" Text="下级保存方案" />
  <Button Name="btnOk" Text="保存" />
</Form>
