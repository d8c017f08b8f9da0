<Form>
  <Button Name="btnIncome" Text="Swaps the visible category panel for the one named by the clicked button's Tag" />
  <Button Name="__button1" Text="Swaps the visible category panel for the one named by the clicked button's Tag" />
  <Button Name="__button2" Text="Swaps the visible category panel for the one named by the clicked button's Tag" />
  <Button Name="__button3" Text="Swaps the visible category panel for the one named by the clicked button's Tag" />
  <VPanel Name="vpincome" />
  <CheckBoxList Name="InCome" />
  <VPanel Name="vppayout" />
  <CheckBoxList Name="PayOut" />
  <VPanel Name="vpcash" />
  <CheckBoxList Name="Cash" />
  <VPanel Name="vpbank" />
  <CheckBoxList Name="Bank" />
  <Button Name="btnOK" Text="doConfirm" />
</Form>
