<Form>
  <XWGrid Name="grid">
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn1" />
  </XWGrid>
  <Button Name="BalanceAll" Text="doBalanceAll" />
  <Button Name="Confirm" Text="doConfirm" />
  <Button Name="__button1" Text="doCancel" />
</Form>
