<Form xmlns:cc="CarpaClient.Controls">
  <HPanel Name="topPanel" />
  <TextEdit Name="planname" />
  <DropDownEdit Name="year" />
  <TextEdit Name="comment" DataField="comment" />
  <cc:FXGrid Name="grid">
    <TextColumn Name="__卍grid卍textColumn1" />
    <DateColumn Name="__卍grid卍dateColumn1" />
    <DateColumn Name="__卍grid卍dateColumn2" />
  </cc:FXGrid>
  <Button Name="__button1" Text="doBatchConfigTiemme" />
  <Button Name="__button2" Text="doSaveData" />
</Form>
