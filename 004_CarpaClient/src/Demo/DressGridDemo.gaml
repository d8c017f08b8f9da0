<Form xmlns:dc="CarpaClient.Controls">
  <RadioButtonList Name="ddeDisplayMode" />
  <CheckBox Name="cbShowTotal" Text="Copies the checkbox state into the grid each time it changes" />
  <CheckBox Name="cbUseUniqueCode" Text="DoChangeUseUniqueCode" />
  <CheckBox Name="cbUseAllowCode" Text="Reads the state from the sender rather than a named field" />
  <dc:DressGrid Name="grid">
    <NumberColumn Name="__卍grid卍numberColumn1" />
    <NumberColumn Name="__卍grid卍numberColumn2" />
    <NumberColumn Name="__卍grid卍numberColumn3" />
  </dc:DressGrid>
  <Button Name="__button1" Text="Dumps the grid's current data" />
  <Button Name="__button2" Text="Builds the sample rows and binds them" />
  <Button Name="__button3" Text="Round trip" />
  <Button Name="__button4" Text="Deletes whatever row the grid has selected" />
  <Button Name="__button5" Text="Dumps the serial codes that the grid reports for the selected row's data" />
  <Button Name="__button6" Text="Dumps the assortment the grid reports for the selected row's data" />
  <Button Name="__button7" Text="DoTestSelectedRowData" />
</Form>
